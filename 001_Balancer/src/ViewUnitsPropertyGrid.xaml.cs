/*
 * A units settings panel that exposes properties reading and writing the Units object held by the
 * application's view model. Outside design mode, the constructor takes the current view model and
 * model from App.Current and subscribes to their load events, so later replacements are picked up.
 * It also registers with UpdateBindingTargetsEventManager, whose weak event makes the panel
 * announce that every property changed. Setters change a unit only when the value differs, then
 * raise PropertyChanged. The defaults button resets Units and then saves the application settings.
 */
using Balancer.Utilities;
using Balancer.ViewModel;
using NLog;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ZALTEMEX.Quantities;
using System.Linq.Expressions;
using Balancer.Model;


namespace Balancer
{
    public partial class ViewUnitsPropertyGrid : UserControl, INotifyPropertyChanged, IWeakEventListener
    {
        static Logger logger = LogManager.GetCurrentClassLogger();
        #region PROPERTIES

        //ViewModel
        private Units units;

        //Model
        private LegacyModel MODEL;

        #endregion

        #region CONSTRUCTORS


        /// <summary> constructs the view model and sets the Model</summary>
        public ViewUnitsPropertyGrid()
        {
            // Bind directly to the DataContext
            // ref: http://stackoverflow.com/questions/476972/how-to-make-inotifypropertychanged-work-with-wpf-binding
            // NOTE: http://www.codeproject.com/Tips/116430/The-Weak-Event-Pattern-in-C

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                //Subscribe to weak event managers
                UpdateBindingTargetsEventManager.AddListener(App.Current, this);

                // Set the view model 
                LoadViewModel(App.Current.ViewModel);
                // Each later view model load replaces units, so the properties below read
                // whichever Units was loaded last.
                App.Current.LoadViewModelEvent += new LoadViewModelEventHandler(LoadViewModel);

                // Set the model
                LoadModel(App.Current.Model);
                // Each later model load replaces MODEL with the new root's legacy model.
                App.Current.LoadModelEvent += new LoadModelEventHandler(LoadModel);  //subscribe to LoadModelEvents

            }

            // In design mode the branch above is skipped, so units stays null.
            InitializeComponent();
        }

        private void LoadModel(object sender, LoadModelEventArgs e)
        {
            LoadModel(e.model);
        }

        /// <summary>
        /// Only the legacyModel part of the root is kept.
        /// </summary>
        private void LoadModel(ModelRoot modelRoot)
        {
            MODEL = modelRoot.legacyModel;
        }

        /// <summary>
        /// Event handler form that unwraps the new ViewModelRoot from the event args; unlike the
        /// LoadModel handler, it is public.
        /// </summary>
        public void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        private void LoadViewModel(ViewModelRoot viewModel)
        {
            // Only the units part of the root is kept; every VM property below reads and writes
            // it.
            units = viewModel.units;

        }

        #endregion

        #region Units view models

        /// <summary>
        /// The setter compares with the current unit first, so assigning the same value raises no
        /// PropertyChanged and logs nothing.
        /// </summary>
        public LengthUnit VMLengthViewUnits
        {
            get { return units.LengthViewUnit; }
            set
            {
                if (value != units.LengthViewUnit)
                {
                    units.LengthViewUnit = value;
                    // The lambda names the property so MessageUtil.GetPropertyName can turn it
                    // into the string sent with the event.
                    NotifyPropertyChanged(() => VMLengthViewUnits);
                    logger.Debug("Set Length ViewUnits to {0}", value);
                }

            }
        }
        /// <summary>
        /// The symbol is recomputed from the current unit on every read through
        /// ViewUnits.GetSymbol.
        /// </summary>
        public String VMLengthViewUnitsSymbol { get { return ViewUnits.GetSymbol(units.LengthViewUnit); } }

        public MassUnit VMMassViewUnits
        {
            get { return units.MassViewUnit; }
            set
            {
                if (value != units.MassViewUnit)
                {
                    units.MassViewUnit = value;

                    NotifyPropertyChanged(() => VMMassViewUnits);
                    logger.Debug("Set Mass ViewUnits to {0}", value);
                }

            }
        }
        public String VMMassViewUnitsSymbol { get { return ViewUnits.GetSymbol(units.MassViewUnit); } }

        public ForceUnit VMForceViewUnits
        {
            get { return units.ForceViewUnit; }
            set
            {
                if (value != units.ForceViewUnit)
                {
                    units.ForceViewUnit = value;

                    NotifyPropertyChanged(() => VMForceViewUnits);
                    logger.Debug("Set Force ViewUnits to {0}", value);
                }

            }
        }
        public String VMForceViewUnitsSymbol { get { return ViewUnits.GetSymbol(units.ForceViewUnit); } }


        public AngleUnit VMAngleViewUnits
        {
            get { return units.AngleViewUnit; }
            set
            {
                if (value != units.AngleViewUnit)
                {
                    units.AngleViewUnit = value;
                    NotifyPropertyChanged(() => VMAngleViewUnits);
                    logger.Debug("Set Angle ViewUnits to {0}", value);
                }

            }
        }

        /// <summary>
        /// Read-only: exposes units.MomentDisplay with no setter.
        /// </summary>
        public MomentDisplayMode VMMomentDisplayMode
        {
            get { return units.MomentDisplay; }
        }

        public String VMAngleViewUnitsSymbol{
            get{ return ViewUnits.GetSymbol(units.AngleViewUnit);}
        }

        /// <summary>
        /// No unit property for moments exists here; the symbol comes straight from
        /// units.MomentViewUnit.
        /// </summary>
        public String VMMomentViewUnitsSymbol
        {
            get { return ViewUnits.GetSymbol(units.MomentViewUnit); }
        }

        #endregion

        private void SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            VMSetDefaultViewUnitsSettings();
        }

        /// <summary>
        /// Resets the units first and only then calls App.Current.SaveSettings.
        /// </summary>
        public void VMSetDefaultViewUnitsSettings()
        {
            SetDefaultUserSettings();
            App.Current.SaveSettings();
        }

        public void SetDefaultUserSettings()
        {
            units.Reset();
            logger.Trace("\tView Units User settings set to defaults");
        }



        #region INotifyPropertyChanged Members

        // Create the OnPropertyChanged method to raise the event
        public void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            // Because the event starts with an empty delegate, this check is normally true, so the
            // name lookup and trace run on every notification.
            if (PropertyChanged != null)
            {
                string propertyName = MessageUtil.GetPropertyName(property);
                logger.Trace("PropChg Event: {0}", propertyName);
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The empty delegate lets ReceiveWeakEvent invoke PropertyChanged without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { }; //init an empty delegate for test

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only the UpdateBindingTargetsEventManager event is handled; a null property name
            // tells listeners that all properties changed. For any other manager the method
            // returns false and so reports the event as not handled.
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                //Trigger the property changed so that bindings update
                PropertyChanged(this, new PropertyChangedEventArgs(null)); //notify all props have been updated
                return true;
            }
            return false;
        }


        #endregion

    }
}
