/*
 * Hosts a correction gauge and passes its button clicks on to the LegacyViewModel held in
 * DataContext, which does the work of setting each angle from the encoder. BeginUpdate and
 * EndUpdate forward to the gauge's Scales, so callers can bracket a batch of scale changes; call
 * them as a pair.
 */
using System.Windows;
using System.Windows.Controls;
namespace Balancer
{
    /// <summary>
    /// Interaction logic for LeftPlaneCorrectionMomentGauge.xaml
    /// </summary>
    public partial class LeftPlaneCorrectionMomentGauge : UserControl
    {
        public LeftPlaneCorrectionMomentGauge()
        {
            InitializeComponent();
        }

        public void BeginUpdate()
        {
            LeftPlaneCorrectionGauge.Scales.BeginUpdate();
        }

        public void EndUpdate()
        {
            LeftPlaneCorrectionGauge.Scales.EndUpdate();
        }

        private void SetOneHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must already be a LegacyViewModel when a button is clicked; the cast
            // throws if it is any other type, and each handler below relies on the same rule.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLeftPlaneSetOneHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLeftPlaneSetTwoHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLeftPlaneSetTwoHoleHoleTwoAngleFromEncoder();
        }

        private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLeftPlaneSetUBRotateAngleFromEncoder();
        }
    }
}
