/*
 * Code-behind for a WPF user control whose constructor only builds the control from its XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for SensorLocationsPropertyGrid.xaml
    /// </summary>
    public partial class SensorLocationsPropertyGrid : UserControl
    {
        public SensorLocationsPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
