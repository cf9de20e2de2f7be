using System;

namespace Balancer.ViewModel
{
    /// <summary>
    /// Carries the view model that has just been loaded; raised by App.LoadViewModelEvent.
    /// </summary>
    public class LoadViewModelEventArgs : EventArgs
    {
        public readonly ViewModelRoot viewModel;

        public LoadViewModelEventArgs(ViewModelRoot viewModel)
        {
            this.viewModel = viewModel;
        }
    }

    /// <summary>
    /// Handler for App.LoadViewModelEvent.
    /// </summary>
    public delegate void LoadViewModelEventHandler(object sender, LoadViewModelEventArgs e);

    /// <summary>
    /// Handler for App.UpdateBindingTargetsEvent, which UpdateBindingTargetsEventManager delivers to
    /// its weak listeners.
    /// </summary>
    public delegate void UpdateBindingTargetsEventHandler(object sender, UpdateBindingTargetsEventArgs e);
}
