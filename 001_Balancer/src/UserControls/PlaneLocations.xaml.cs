/*
 * Code-behind for a view whose layout and bindings all live in its XAML; it only builds that
 * component.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for PlaneLocations.xaml
    /// </summary>
    public partial class PlaneLocations : System.Windows.Controls.UserControl
    {
        public PlaneLocations()
        {
            InitializeComponent();
        }
    }
}
