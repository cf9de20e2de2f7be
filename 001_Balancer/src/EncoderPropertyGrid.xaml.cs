using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for EncoderPropertyGrid.xaml
    /// </summary>
    public partial class EncoderPropertyGrid : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the ActionButtonHeader grid and its Spacer from XAML.
        /// </summary>
        public EncoderPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
