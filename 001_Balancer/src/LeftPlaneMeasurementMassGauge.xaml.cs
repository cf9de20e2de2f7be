/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using NLog;


namespace Balancer
{
    /// <summary>
    /// Interaction logic for LeftPlaneMeasurementMassGauge.xaml
    /// </summary>
    public partial class LeftPlaneMeasurementMassGauge : UserControl
    {
        public LeftPlaneMeasurementMassGauge()
        {
            InitializeComponent();
        }
    }
}
