/*
 * Code-behind that only loads the property grid's XAML-defined content; it adds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for SensorOffsetsPropertyGrid.xaml
    /// </summary>
    public partial class SensorOffsetsPropertyGrid : UserControl
    {
        public SensorOffsetsPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
