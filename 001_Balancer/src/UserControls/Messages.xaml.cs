using System.ComponentModel;
using System.Windows;

namespace Balancer.UserControls
{
    /// <summary>
    /// Popup window that shows the logged messages; the view model creates it once and shows it on
    /// demand.
    /// </summary>
    public partial class Messages : Window
    {
        public Messages()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing only hides the popup, so it can be shown again.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
