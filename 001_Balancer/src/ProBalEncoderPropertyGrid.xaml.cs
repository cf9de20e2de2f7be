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
            // Builds the tree from the XAML. Named elements such as Spacer are null before this
            // call.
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
