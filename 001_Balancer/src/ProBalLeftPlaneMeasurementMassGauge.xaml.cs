/*
 * Inverts the view model's left plane add-mass flag whenever the routed-event handler runs, so two
 * clicks restore the original value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
	/// <summary>
	/// Interaction logic for ProBalLeftPlaneMeasurementMassGauge.xaml
	/// </summary>
	public partial class ProBalLeftPlaneMeasurementMassGauge : UserControl
	{
		public ProBalLeftPlaneMeasurementMassGauge()
		{
			this.InitializeComponent();
		}

        private void ToggleMode(object sender, RoutedEventArgs e)
        {
            this.ToggleMode();
        }

        private void ToggleMode()
        {
            // A null DataContext makes the next line throw NullReferenceException.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMLeftPlaneAddMass = !vm.VMLeftPlaneAddMass;
        }
	}
}
