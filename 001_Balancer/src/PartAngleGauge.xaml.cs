using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for PartAngleGauge.xaml
    /// </summary>
    public partial class PartAngleGauge : UserControl
    {
        /// <summary>
        /// The PartAngleGage field stays null until InitializeComponent loads the XAML.
        /// </summary>
        public PartAngleGauge()
        {
            InitializeComponent();
        }
    }
}
