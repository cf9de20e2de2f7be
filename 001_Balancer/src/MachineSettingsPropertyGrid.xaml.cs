/*
 * Code-behind for a WPF user control whose constructor only builds the control from its XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for MachineSettingsPropertyGrid.xaml
    /// </summary>
    public partial class MachineSettingsPropertyGrid : UserControl
    {
        public MachineSettingsPropertyGrid()
        {
            InitializeComponent();
        }
    }
}
