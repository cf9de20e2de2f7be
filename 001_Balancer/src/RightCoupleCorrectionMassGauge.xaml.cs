/*
 * Gauge user control code-behind; the constructor loads the XAML layout and adds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for RightCoupleCorrectionMassGauge.xaml
    /// </summary>
    public partial class RightCoupleCorrectionMassGauge : UserControl
    {
        public RightCoupleCorrectionMassGauge()
        {
            InitializeComponent();
        }
    }
}
