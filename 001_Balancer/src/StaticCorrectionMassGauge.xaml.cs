/*
 * Code-behind with no logic of its own beyond the constructor, which builds the control's XAML
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Gauge;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for StaticCorrectionMassGauge.xaml
    /// </summary>
    public partial class StaticCorrectionMassGauge : UserControl
    {
        public StaticCorrectionMassGauge()
        {
            this.InitializeComponent();
        }
    }
}
