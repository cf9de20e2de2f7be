using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for VFDPropertyGrid.xaml
    /// </summary>
    public partial class VFDPropertyGrid : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the ActionButtonHeader grid and its Spacer from XAML.
        /// </summary>
        public VFDPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
