/*
 * Code-behind that only loads the control's XAML-defined content; it adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for LeftSensorAngleGauge.xaml
    /// </summary>
    public partial class LeftSensorAngleGauge : UserControl
    {
        public LeftSensorAngleGauge()
        {
            InitializeComponent();
        }
    }
}
