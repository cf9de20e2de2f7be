/*
 * Code-behind whose two button handlers cast the DataContext to LegacyViewModel and ask it to
 * restore default VFD settings or save the VFD settings.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for VFDPropertyGrid.xaml
    /// </summary>
    public partial class VFDPropertyGrid : UserControl
    {
        public VFDPropertyGrid()
        {
            InitializeComponent();
        }

        private void SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            // Requires the DataContext to be a LegacyViewModel.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMSetDefaultVFDSettings();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMSaveVFDSettings();
        }
    }
}
