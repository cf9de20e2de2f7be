using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for EncoderPropertyGrid.xaml
    /// </summary>
    public partial class EncoderPropertyGrid : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the ActionButtonHeader grid and its Spacer from XAML.
        /// </summary>
        public EncoderPropertyGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid sits in the main window, whose DataContext is the LegacyViewModel.
        /// </summary>
        private LegacyViewModel ViewModel
        {
            get { return (LegacyViewModel)DataContext; }
        }

        private void SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMSetDefaultEncoderSettings();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMSaveSettingsToDefaultPath();
        }
    }
}
