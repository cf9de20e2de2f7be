/*
 * Code-behind for an encoder settings panel. Its two buttons call the LegacyViewModel in
 * DataContext: one restores default encoder settings and the other saves the settings to the
 * default path.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Balancer
{
    #region

    #endregion

    /// <summary>
    /// Interaction logic for ProBalEncoderPropertyGrid.xaml
    /// </summary>
    public partial class ProBalEncoderPropertyGrid : UserControl
    {
        public ProBalEncoderPropertyGrid()
        {
            InitializeComponent();
        }

        private void SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException unless DataContext is a LegacyViewModel.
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
