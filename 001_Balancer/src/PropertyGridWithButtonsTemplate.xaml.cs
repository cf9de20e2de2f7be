/*
 * Code-behind for a user control that only loads its XAML layout, which holds a property grid with
 * buttons.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for PropertyGridWithButtonsTemplate.xaml
    /// </summary>
    public partial class PropertyGridWithButtonsTemplate : UserControl
    {
        public PropertyGridWithButtonsTemplate()
        {
            InitializeComponent();
        }
    }
}
