using System.Windows;
using System.Windows.Controls;
namespace Balancer
{
    /// <summary>
    /// Gauge PartAngle shows where the reference mark or pattern is on the machine.
    /// </summary>
    public partial class PartAnglePanel : UserControl
    {
        /// <summary>
        /// PartAnglePanel - display of the part angle used to tell the operator where the part is positioned in the balancer.
        /// </summary>
        public PartAnglePanel()
        {
            // The angle display is declared in the XAML and exists only after this call.
            InitializeComponent();
        }
    }
}
