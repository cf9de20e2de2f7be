using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for PartDiagram.xaml
    /// </summary>
    public partial class PartDiagram : UserControl
    {
        /// <summary>
        /// InitializeComponent must run before the MeasurementSensors text box can be used.
        /// </summary>
        public PartDiagram()
        {
            InitializeComponent();
        }
    }
}
