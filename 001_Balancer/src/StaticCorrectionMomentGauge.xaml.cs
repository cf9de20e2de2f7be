/*
 * Code-behind for a static balance correction gauge. It lets callers batch changes to the gauge's
 * scales, and sends each button click to a matching LegacyViewModel method that sets an angle from
 * the encoder.
 */
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Gauge;

namespace Balancer
{

    /// <summary>
    /// Interaction logic for StaticCorrectionMomentGauge.xaml
    /// </summary>
    public partial class StaticCorrectionMomentGauge : UserControl
    {
        public StaticCorrectionMomentGauge()
        {
            InitializeComponent();

        }

        /// <summary>
        /// BeginUpdate and EndUpdate must be called in pairs, with the scale changes made between
        /// them.
        /// </summary>
        public void BeginUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.BeginUpdate();
        }

        public void EndUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.EndUpdate();
        }

        private void SetOneHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a LegacyViewModel: another type throws InvalidCastException
            // here, and a null DataContext throws NullReferenceException on the next line.
            var vm = (LegacyViewModel)this.DataContext;
            // The handler passes no values, and the angle is read in the view model.
            vm.VMStaticBalanceSetOneHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMStaticBalanceSetTwoHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMStaticBalanceSetTwoHoleHoleTwoAngleFromEncoder();
        }

        private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMStaticBalanceSetUBRotateAngleFromEncoder();
        }
    }

}
