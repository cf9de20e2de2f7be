using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    public partial class TolerancePropertyGrid : UserControl
    {
        /// <summary>
        /// The grid and its contents are declared in the XAML.
        /// </summary>
        public TolerancePropertyGrid()
        {
            // Builds the XAML-declared controls; nothing declared there exists before this.
            InitializeComponent();
        } // public TolerancePropertyGrid() end

        /// <summary>
        /// The grid sits in the main window, whose DataContext is the LegacyViewModel.
        /// </summary>
        private LegacyViewModel ViewModel
        {
            get { return (LegacyViewModel)DataContext; }
        }

        private void CalculateTolerance_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.VMCalculateTolerance();
        }
    }

}
