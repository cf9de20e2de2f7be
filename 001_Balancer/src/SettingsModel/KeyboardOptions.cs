/*
 * Stores the custom-keyboard switch and converts it to and from
 * Balancer.ViewModel.KeyboardOptions. GetViewModel returns a new view model on each call rather
 * than a Model object.
 */
using System.Windows;

namespace Balancer.SettingsModel
{
    public class KeyboardOptions
    {
        public bool enableCustomKeyboards = false;

        public KeyboardOptions() { }

        public KeyboardOptions(Balancer.ViewModel.KeyboardOptions keyboardOptions)
        {
            this.enableCustomKeyboards = keyboardOptions.EnableCustomKeyboards;
        }

        public Balancer.ViewModel.KeyboardOptions GetViewModel()
        {
            Balancer.ViewModel.KeyboardOptions keyboardOptions = new Balancer.ViewModel.KeyboardOptions();
            keyboardOptions.EnableCustomKeyboards = enableCustomKeyboards;
            return keyboardOptions;
        }
    }
}
