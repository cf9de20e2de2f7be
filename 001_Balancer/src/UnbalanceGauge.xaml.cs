/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Balancer.Utilities;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for UnbalanceGauge.xaml
    /// </summary>
    public partial class UnbalanceGauge : UserControl
    {

        public UnbalanceGauge()
        {
            InitializeComponent();
        }
    }

}
