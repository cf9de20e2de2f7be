/*
 * Code-behind whose two button handlers cast the DataContext to LegacyViewModel and ask it to
 * restore default encoder settings or save settings to the default path.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for EncoderPropertyGrid.xaml
    /// </summary>
    public partial class EncoderPropertyGrid : UserControl
    {
        public EncoderPropertyGrid()
        {
            InitializeComponent();
        }

        private void SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            // Requires the DataContext to be a LegacyViewModel.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMSetDefaultEncoderSettings();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMSaveSettingsToDefaultPath();
        }
    }
}
