/*
 * Code-behind for the static unbalance gauge control; it only loads the XAML layout and leaves
 * everything else to the markup.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Balancer
{
    #region

    #endregion

    /// <summary>
    /// Interaction logic for StaticUnbalanceGauge.xaml
    /// </summary>
    public partial class StaticUnbalanceGauge : UserControl
    {
        public StaticUnbalanceGauge()
        {
            InitializeComponent();
        }
    }
}
