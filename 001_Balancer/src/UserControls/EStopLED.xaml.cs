using System.Windows;
using System.Windows.Controls;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for EStopLED.xaml
    /// </summary>
    public partial class EStopLED : UserControl
    {
        public EStopLED()
        {
            // Only hosts the emergency-stop LED declared in the XAML.
            InitializeComponent();
        }
    }
}
