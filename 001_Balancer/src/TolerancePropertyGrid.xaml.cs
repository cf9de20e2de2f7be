/*
 * Property grid control whose one button handler passes the tolerance calculation to the
 * LegacyViewModel set as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    public partial class TolerancePropertyGrid : UserControl
    {
        public TolerancePropertyGrid()
        {
            InitializeComponent();
        } // public TolerancePropertyGrid() end

        private void CalculateTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws unless DataContext is a LegacyViewModel.
            var vm = (LegacyViewModel)this.DataContext;
            vm.VMCalculateTolerance();
        }
    }

}
