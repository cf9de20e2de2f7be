/*
 * Code-behind for a WPF user control; the constructor does nothing beyond building its XAML
 * content with InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Balancer.Utilities;
using NLog;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for RightPlaneMeasurementMassGauge.xaml
    /// </summary>
    public partial class RightPlaneMeasurementMassGauge : UserControl
    {
        public RightPlaneMeasurementMassGauge()
        {
            InitializeComponent();
        }
    }
}
