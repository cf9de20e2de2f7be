/*
 * Holds three plane-location user controls: static balance, left and right correction, and couple.
 * Each has only a constructor that builds the elements declared in its own XAML file. Any layout,
 * bindings or behavior come from that XAML and the DataContext it is given.
 */
using Balancer.Model;
using Balancer.Utilities;
using NLog;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Balancer.ViewModel;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for StaticBalancePlaneLocations.xaml
    /// </summary>
    public partial class StaticBalancePlaneLocations : System.Windows.Controls.UserControl
    {
        public StaticBalancePlaneLocations()
        {
            InitializeComponent();
        }
    }
}
namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for LRCorrectionPlaneLocations.xaml
    /// </summary>
    public partial class LRCorrectionPlaneLocations : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds only the elements declared in LRCorrectionPlaneLocations.xaml.
        /// </summary>
        public LRCorrectionPlaneLocations()
        {
            InitializeComponent();
        }
    }
}
namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for CouplePlaneLocations.xaml
    /// </summary>
    public partial class CouplePlaneLocations : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds only the elements declared in CouplePlaneLocations.xaml.
        /// </summary>
        public CouplePlaneLocations()
        {
            InitializeComponent();
        }
    }
}
