/*
 * Code-behind for a user control that only loads its XAML layout, which holds the UB correction
 * property grid.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for UBCorrectionPropertyGrid.xaml
    /// </summary>
    public partial class UBCorrectionPropertyGrid : UserControl
    {
        public UBCorrectionPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
