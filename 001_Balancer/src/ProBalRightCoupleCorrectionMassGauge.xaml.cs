/*
 * The routed-event handler forwards to a parameterless toggle, which inverts the right couple
 * add-mass flag of the LegacyViewModel set as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
namespace Balancer
{
    /// <summary>
    /// Interaction logic for ProBalRightCoupleCorrectionMassGauge.xaml
    /// </summary>
    public partial class ProBalRightCoupleCorrectionMassGauge : UserControl
    {
        public ProBalRightCoupleCorrectionMassGauge()
        {
            this.InitializeComponent();
        }

        private void ToggleMode(object sender, RoutedEventArgs e)
        {
            this.ToggleMode();
        }

        private void ToggleMode()
        {
            // The cast fails with InvalidCastException when DataContext holds another type.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMRightCoupleAddMass = !vm.VMRightCoupleAddMass;
        }
    }
}
