/*
 * Code-behind that only loads the property grid's XAML-defined content; it adds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for MeasurementPropertyGrid.xaml
    /// </summary>
    public partial class MeasurementPropertyGrid : UserControl
    {
        public MeasurementPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
