/*
 * Gauge user control code-behind; it adds no behaviour beyond loading the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for LeftCoupleCorrectionMassGauge.xaml
    /// </summary>
    public partial class LeftCoupleCorrectionMassGauge : UserControl
    {
        public LeftCoupleCorrectionMassGauge()
        {
            InitializeComponent();
        }
    }
}
