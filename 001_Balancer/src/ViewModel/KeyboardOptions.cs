/*
 * Mirrors the keyboard option into the static InputPanels.Options.Enabled, which is shared
 * application-wide, and announces the change for binding.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// On-screen keyboard options. EnableCustomKeyboards switches the InputPanels keyboards on or
    /// off for the whole application.
    /// </summary>
    public class KeyboardOptions : INotifyPropertyChanged2
    {
        private bool enableCustomKeyboards;

        public bool EnableCustomKeyboards
        {
            get { return enableCustomKeyboards; }
            set
            {
                enableCustomKeyboards = value;
                // Written before the notification, so handlers already see the panels switched.
                // Until the first assignment, the static flag keeps its own value, separate from
                // this field.
                InputPanels.Options.Enabled = value;
                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
