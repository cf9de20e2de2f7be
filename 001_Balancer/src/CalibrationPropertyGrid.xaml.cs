/*
 * Code-behind for a WPF user control whose constructor only builds the control from its XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for CalibrationPropertyGrid.xaml
    /// </summary>
    public partial class CalibrationPropertyGrid : UserControl
    {
        public CalibrationPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
