/*
 * A user control that exposes the keyboard options of the application's current view model, for
 * its XAML to bind to. When an application instance exists, the constructor registers for the weak
 * update event, loads the current options and subscribes to LoadViewModelEvent. This happens
 * before InitializeComponent. Replacing the view model re-runs LoadViewModel, which assigns the
 * new options and raises PropertyChanged. The update event raises a null-named PropertyChanged so
 * every binding re-reads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Balancer.ViewModel;
using Balancer.Model;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for OptionsPropertyGrid.xaml
    /// </summary>
    public partial class OptionsPropertyGrid : UserControl, global::Utilities.INotifyPropertyChanged2, System.ComponentModel.INotifyPropertyChanged, IWeakEventListener
    {
            #region KeyboardOptions
            /// <summary>
            /// Assigning the public field directly skips notification. Only the property setter
            /// raises PropertyChanged.
            /// </summary>
            public ViewModel.KeyboardOptions keyboardOptions;
            public ViewModel.KeyboardOptions KeyboardOptions
            {
                get { return keyboardOptions; }
                private set { keyboardOptions = value; NotifyPropertyChanged(); }
            }
            #endregion

        #region Constructor

        public OptionsPropertyGrid()
        {
            // Without an application instance none of this runs, and KeyboardOptions stays null.
            if (App.Current != null)
            {
                UpdateBindingTargetsEventManager.AddListener(App.Current, this);
                LoadViewModel(App.Current.ViewModel);
                App.Current.LoadViewModelEvent += LoadViewModel;
            }

            InitializeComponent();
        }

        void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            // Assigning through the property raises "KeyboardOptions", so bindings pick up the
            // replaced options object.
            KeyboardOptions = viewModelRoot.keyboardOptions;
        }

        #endregion

        #region Notifications    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (_, _1) => { };

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(null));
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
