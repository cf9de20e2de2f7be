using System.Windows;
using System.Windows.Controls;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for MeasurementPanel.xaml
    /// </summary>
    public partial class MeasurementPanel : System.Windows.Controls.UserControl
    {
        public MeasurementPanel()
        {
            // The buttons, E-stop lamp, RPM gauge and part angle are declared in the XAML.
            InitializeComponent();
        }

        /// <summary>
        /// The panel sits in the main window, whose DataContext is the LegacyViewModel.
        /// </summary>
        private LegacyViewModel ViewModel
        {
            get { return (LegacyViewModel)DataContext; }
        }

        private void Measure_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMMakeManualRPMBalanceMeasurement();
        }

        private void ZeroPartAngle_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMZeroPartAngle();
        }

        private void SaveMeasurement_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMSaveMeasurement();
        }

        private void LoadMeasurement_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMLoadMeasurement();
        }
    }
}
