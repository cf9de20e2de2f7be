/*
 * User control code-behind with no logic beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    public partial class HardwareRevsPropertyGrid : UserControl
    {
        public HardwareRevsPropertyGrid()
        {
            InitializeComponent();
        }

    }

}
