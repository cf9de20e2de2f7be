using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for RPMGauge.xaml
    /// </summary>
    public partial class RPMGauge : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the needle, the three markers and both labels.
        /// </summary>
        public RPMGauge()
        {
            InitializeComponent();
        }
    }
}
