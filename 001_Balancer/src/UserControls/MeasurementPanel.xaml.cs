/*
 * Panel whose button handlers each pass a click to the matching method on the LegacyViewModel
 * found in its DataContext.
 */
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

        private void Measure_Click(object sender, RoutedEventArgs e)
        {
            // DataContext is read again on each click, so a replaced view model is used; anything
            // other than a LegacyViewModel makes the cast throw.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMMakeManualRPMBalanceMeasurement();
        }

        private void ZeroPartAngle_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMZeroPartAngle();
        }

        private void SaveMeasurement_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMSaveMeasurement();
        }

        private void LoadMeasurement_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLoadMeasurement();
        }
    }
}
