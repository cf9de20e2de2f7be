/*
 * Shows the report entries of the loaded legacy model in a grid and lets the user pick an entry as
 * the initial measurement or delete it with the Delete key. On construction it attaches to the
 * application's model and reloads on each later model-load event. It also listens for a weak
 * update event that makes it announce a change to all properties. Selected-cell changes from the
 * inner grid are re-raised with this control as sender. Both entry actions pass measNumber minus
 * one to the reports object.
 */
using ActiproSoftware.Windows.Controls.DataGrid;
using Balancer.Model;
using Balancer.Utilities;
using static Balancer.ViewModel.History;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Balancer.UserControls
{
    /// <summary>
    /// Interaction logic for MeasHistoryDataGrid.xaml
    /// </summary>
    public partial class MeasHistoryDataGrid : System.Windows.Controls.UserControl, INotifyPropertyChanged, System.Windows.IWeakEventListener
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Both MODEL and reports are replaced on every LoadModel call, so Measurements always
        /// reads from the most recently loaded model.
        /// </summary>
        public LegacyModel MODEL;//needs to be a reference to the model
        Reports reports;

        public ObservableCollection<System.Windows.Controls.DataGridColumn> Columns { get { return measHistoryDG.Columns; } }
        /// <summary>
        /// Reads through reports, so it needs LoadModel to have run first; with no application
        /// object reports stays null.
        /// </summary>
        public ObservableCollection<Balancer.ViewModel.History.Entry> Measurements { get { return reports.Measurements; } }
        /// <summary>
        /// Starts with an empty delegate so it can be raised with no null check when nothing has
        /// subscribed.
        /// </summary>
        public event SelectedCellsChangedEventHandler SelectedCellsChanged = delegate { };
        private object selectedItem;
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                NotifyPropertyChanged(() => SelectedItem);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public MeasHistoryDataGrid()
        {
            if (App.Current != null)
            {
                Balancer.ViewModel.UpdateBindingTargetsEventManager.AddListener(App.Current, this);

                // The model is loaded before InitializeComponent, so reports is already set when
                // the XAML is built.
                LoadModel(App.Current.Model);

                App.Current.LoadModelEvent += LoadModel;
            }

            InitializeComponent();

            // Subscribed after InitializeComponent because measHistoryDG is only created there.
            measHistoryDG.SelectedCellsChanged += measHistoryDG_SelectedCellsChanged;
        }

        private void measHistoryDG_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            SelectedCellsChanged(this, e);
        }

        private void LoadModel(object sender, LoadModelEventArgs e)
        {
            LoadModel(e.model);
        }
        private void LoadModel(ModelRoot modelRoot)
        {
            MODEL = modelRoot.legacyModel;
            reports = MODEL.MEAS.RPTS;
        }

        public void SetInitialHistoryMeasurement()
        {
            if (Measurements.Count > 0)
            {
                // SelectedItem must hold an Entry or null; any other object makes this cast throw.
                Entry SelectedMeasEntry = (Entry)SelectedItem;
                if (SelectedMeasEntry != null)
                {
                    // For an entry with measNumber 3, index 2 is passed.
                    reports.SetInitialHistoryMeasurement(SelectedMeasEntry.measNumber - 1);
                }
            }
            else
            {
                logger.Warn("No Measurement available to use as first measurement.");

            }
        }

        private void DeleteMeasurement()
        {
            // With an empty list nothing is deleted and only a warning is logged.
            if (Measurements.Count > 0)
            {
                Entry SelectedMeasEntry = (Entry)SelectedItem;
                if (SelectedMeasEntry != null)
                {
                    reports.DeleteMeasurement(SelectedMeasEntry.measNumber - 1);
                }
            }
            else
            {
                logger.Warn("No Measurement available to use as first measurement.");

            }

        }

        /// <summary>
        /// Takes the property name from a lambda such as () =&gt; SelectedItem, so a renamed
        /// property stays in step with its notification.
        /// </summary>
        private void NotifyPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> expr)
        {
            NotifyPropertyChanged(MessageUtil.GetPropertyName(expr));
        }
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        private void MeasHistoryDataGrid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any other key is ignored.
            if (e.Key == System.Windows.Input.Key.Delete)
                DeleteMeasurement();
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(Balancer.ViewModel.UpdateBindingTargetsEventManager))
            {
                // A null property name tells WPF bindings that every property on this object may
                // have changed.
                PropertyChanged(this, new PropertyChangedEventArgs(null));

                return true;
            }

            // Returning false tells the weak event manager that the event from this other manager
            // was not handled.
            return false;
        }
    }
}
