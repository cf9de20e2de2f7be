/*
 * Code-behind for a user control that only loads its XAML layout, which is defined for slugs.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using System.Windows;
using System.Windows.Controls;
using Balancer.ViewModel;


namespace Balancer
{
    /// <summary>
    /// Interaction logic for SlugsPropertyGrid.xaml
    /// </summary>
    public partial class SlugsPropertyGrid : UserControl
    {
        public SlugsPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
