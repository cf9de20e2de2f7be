using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Balancer.UserControls
{
    /// <summary>
    /// Handler for the engine picked in the dialog.
    /// </summary>
    public delegate void EngineSelectedEventHandler(Balancer.ViewModel.Engine engine);

    /// <summary>
    /// Modal list of the known engines; the bob-weight grid creates it once and shows it with
    /// ShowDialog each time its command runs.
    /// </summary>
    public partial class EngineSelectionDialog : Window
    {
        /// <summary>
        /// Raised with the engine the operator picked.
        /// </summary>
        public event EngineSelectedEventHandler EngineSelected = delegate { };

        public EngineSelectionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list with the engines to choose from.
        /// </summary>
        public void Init(IEnumerable<Balancer.ViewModel.Engine> engines)
        {
            EngineList.ItemsSource = engines;
        }

        /// <summary>
        /// Hands on the selected engine and hides the dialog; with nothing selected it stays open.
        /// </summary>
        private void SelectClicked(object sender, RoutedEventArgs e)
        {
            var engine = EngineList.SelectedItem as Balancer.ViewModel.Engine;
            if (engine != null)
            {
                EngineSelected(engine);
                Hide();
            }
        }

        /// <summary>
        /// Closing (also by Cancel) only hides the dialog, so ShowDialog can open it again.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
