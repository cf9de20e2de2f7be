/*
 * Code-behind for a measurement grid view defined wholly in XAML; the constructor only builds the
 * declared elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for ProBalMeasurementGrid.xaml
    /// </summary>
    public partial class ProBalMeasurementGrid : System.Windows.Controls.UserControl
    {
        public ProBalMeasurementGrid()
        {
            InitializeComponent();
        }
    }
}
