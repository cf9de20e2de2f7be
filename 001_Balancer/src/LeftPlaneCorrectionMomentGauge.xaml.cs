using System.Windows;
using System.Windows.Controls;
namespace Balancer
{
    /// <summary>
    /// Interaction logic for LeftPlaneCorrectionMomentGauge.xaml
    /// </summary>
    public partial class LeftPlaneCorrectionMomentGauge : UserControl
    {
        /// <summary>
        /// The named gauge exists only after InitializeComponent, so BeginUpdate and EndUpdate need
        /// a fully constructed control.
        /// </summary>
        public LeftPlaneCorrectionMomentGauge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a batch of scale changes; every call needs a matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            LeftPlaneCorrectionGauge.Scales.BeginUpdate();
        }

        /// <summary>
        /// Closes the batch opened by BeginUpdate; call once per BeginUpdate.
        /// </summary>
        public void EndUpdate()
        {
            LeftPlaneCorrectionGauge.Scales.EndUpdate();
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
            ViewModel.VMLeftPlaneSetOneHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMLeftPlaneSetTwoHoleHoleOneAngleFromEncoder();
        }

        private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMLeftPlaneSetTwoHoleHoleTwoAngleFromEncoder();
        }

        private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMLeftPlaneSetUBRotateAngleFromEncoder();
        }
    }
}
