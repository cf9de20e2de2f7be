using System.Windows;
using System.Windows.Controls;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for MeasurementPanel.xaml
    /// </summary>
    public partial class MeasurementPanel : System.Windows.Controls.UserControl
    {
        public MeasurementPanel()
        {
            // The XAML grid is empty, so this control shows nothing.
            InitializeComponent();
        }
    }
}
