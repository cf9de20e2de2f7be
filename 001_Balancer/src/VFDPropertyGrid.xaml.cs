using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for VFDPropertyGrid.xaml
    /// </summary>
    public partial class VFDPropertyGrid : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the ActionButtonHeader grid and its Spacer from XAML.
        /// </summary>
        public VFDPropertyGrid()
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
            ViewModel.VMSetDefaultVFDSettings();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMSaveVFDSettings();
        }
    }
}
