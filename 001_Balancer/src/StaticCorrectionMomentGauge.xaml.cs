using System.Windows;
using System.Windows.Controls;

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
        /// Pair this with EndUpdate so that several scale changes redraw the gauge once instead of
        /// after each change.
        /// </summary>
        public void BeginUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.BeginUpdate();
        }

        public void EndUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.EndUpdate();
        }

        /// <summary>
        /// The gauge sits in the main window, whose DataContext is the LegacyViewModel.
        /// </summary>
        private LegacyViewModel ViewModel
        {
            get { return (LegacyViewModel)DataContext; }
        }

        private void SetOneHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMStaticBalanceSetOneHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMStaticBalanceSetTwoHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMStaticBalanceSetTwoHoleHoleTwoAngleFromEncoder();
        }

        private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMStaticBalanceSetUBRotateAngleFromEncoder();
        }
    }

}
