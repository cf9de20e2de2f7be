/*
 * Presents a bob-weight calculation's inputs and results as string properties for binding,
 * wrapping a BobWeights view model in typed Property objects whose values are in model mass units
 * and are converted to the chosen display unit. An edit flows from a bound setter through parsing,
 * truncation to three decimals and unit conversion into the view model. View-model change events
 * are forwarded under the same property name, and an app-wide weak event re-raises change for
 * every property at once. Engine choice comes from an embedded selection dialog opened through a
 * routed command. Callers must construct the control and then call Init, which subscribes to
 * engine selection and loads the XAML.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Balancer.ViewModel;
using Balancer.Utilities;
using System.Linq.Expressions;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for BobWPropertyGrid.xaml
    /// </summary>
    public partial class BobWPropertyGrid : UserControl, INotifyPropertyChanged, System.Windows.IWeakEventListener
    {
        /// <summary>
        /// Starting with an empty handler lets the code raise the event without a null check even
        /// when nothing is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
        public BobWPropertyGrid()
        {
            // Field initializers have already run, so viewModel and engineSelection exist here,
            // but the XAML is not loaded yet because InitializeComponent is called only from Init.
            engineSelection.Init(viewModel.engines);
            // A weak-event subscription, so App.Current does not hold a strong reference to this
            // control through the listener.
            UpdateBindingTargetsEventManager.AddListener(App.Current, this);
            viewModel.PropertyChanged += ViewModelPropertyChanged;

                pistonMass = new Property<double>(viewModel, () => viewModel.PistonMass);
                pistonRingMass = new Property<double>(viewModel, () => viewModel.PistonRingMass);
                pistonPinMass = new Property<double>(viewModel, () => viewModel.PistonPinMass);
                pinLockMass = new Property<double>(viewModel, () => viewModel.PinLockMass);
                rodTotalMass = new Property<double>(viewModel, () => viewModel.RodTotalMass);
                rodSmallEndMass = new Property<double>(viewModel, () => viewModel.RodSmallEndMass);
                rodBigEndMass = new Property<double>(viewModel, () => viewModel.RodBigEndMass);
                rodBearingMass = new Property<double>(viewModel, () => viewModel.RodBearingMass);
                supportRailMass = new Property<double>(viewModel, () => viewModel.SupportRailMass);
                cylindersPerBobMass = new Property<int>(viewModel, () => viewModel.CylindersPerBobMass);
                oilMass = new Property<double>(viewModel, () => viewModel.OilMass);
                overbalancePercent = new Property<double>(viewModel, () => viewModel.OverbalancePercent);
                reciprocatingPercent = new Property<double>(viewModel, () => viewModel.ReciprocatingPercent);
                rotatingPercent = new Property<double>(viewModel, () => viewModel.RotatingPercent);
                totalMass = new Property<double>(viewModel, () => viewModel.TotalMass);

                // Each input is linked to totalMass; the rod total and big-end masses link instead
                // to rodSmallEndMass, which itself links on to totalMass, forming a two-step
                // chain.
                pinLockMass.Changes(totalMass);
                pistonMass.Changes(totalMass);
                pistonRingMass.Changes(totalMass);
                pistonPinMass.Changes(totalMass);
                pinLockMass.Changes(totalMass);
                rodTotalMass.Changes(rodSmallEndMass);
                rodSmallEndMass.Changes(totalMass);
                rodBigEndMass.Changes(rodSmallEndMass);
                rodBearingMass.Changes(totalMass);
                supportRailMass.Changes(totalMass);
                cylindersPerBobMass.Changes(totalMass);
                oilMass.Changes(totalMass);
                rotatingPercent.Changes(totalMass);
                reciprocatingPercent.Changes(totalMass);
                overbalancePercent.Changes(totalMass);
        }

        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only UpdateBindingTargetsEventManager is handled; returning false for any other
            // manager tells WPF the event was not handled.
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                // A null property name tells WPF bindings that all properties changed, so every
                // getter is read again, for example after the display mass unit changes.
                PropertyChanged(this, new PropertyChangedEventArgs(null));
                return true;
            }
            return false;
        }
        public Balancer.ViewModel.Engine Engine
        {
            get { return viewModel.Engine; }
            set
            {
                viewModel.Engine = value;
                // Raises change for Engine on this control after the view model is updated.
                NotifyPropertyChanged(() => Engine);
            }
        }
        /// <summary>
        /// Must be called once after construction; it wires engine selection and then builds the
        /// visual tree from the XAML.
        /// </summary>
        public void Init()
        {
            engineSelection.EngineSelected += HandleEngineSelected;
            InitializeComponent();
        }

        public void LogBobWeightReport()
        {
            viewModel.LogBobWCalculationAndMakeReport();
        }

        private void LogReport_Click(object sender, RoutedEventArgs e)
        {
            LogBobWeightReport();
        }

        void HandleEngineSelected(Balancer.ViewModel.Engine engine)
        {            Engine = engine;
            // After the engine is swapped, these three wrappers raise change explicitly so their
            // displayed values refresh.
            rotatingPercent.NotifyPropertyChanged();
            reciprocatingPercent.NotifyPropertyChanged();
            cylindersPerBobMass.NotifyPropertyChanged();
        } 

         public static RoutedCommand ShowEngineSelectionDialog = new RoutedCommand();

        

        /// <summary>
        /// Only ShowEngineSelectionDialog is acted on; any other command routed here does nothing.
        /// </summary>
        public void ExecutedCustomCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ShowEngineSelectionDialog)
            {
                engineSelection.ShowDialog();
            }
        }


        public void CanExecuteCustomCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is enabled only when it comes from a Control.
            e.CanExecute = e.Source is Control;
        }

         /// <summary>
         /// Turns the lambda, such as () =&gt; Engine, into its property name through MessageUtil
         /// and raises change under that name.
         /// </summary>
         void NotifyPropertyChanged<T>(Expression<Func<T>> expr)
        {
            NotifyPropertyChanged(MessageUtil.GetPropertyName(expr));
        }

        void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The identity mapping means a view-model name such as PistonMass is raised unchanged as
        /// this control's PistonMass.
        /// </summary>
        string ConvertPropertyNameFromViewModel(string propertyName)
        {
            return propertyName;
        }

        void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            NotifyPropertyChanged(ConvertPropertyNameFromViewModel(eventArgs.PropertyName));
        }

        public string PistonMass
        {
            // The model value is converted to the display unit and formatted with three decimals;
            // "F3" rounds, so a displayed 1.23456 becomes "1.235".
            get { return ViewUnits.ToView(pistonMass.Value, units.MassViewUnit).ToString("F3"); }
            // Text is parsed in display units, truncated to three decimals and then converted to
            // model units; double.Parse throws on text that is not a number.
            set { pistonMass.Value = ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit); }
        }

        public string PistonRingMass
        {
            get { return ViewUnits.ToView(pistonRingMass.Value, units.MassViewUnit).ToString("F3"); }
            set { pistonRingMass.Value = ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit); }
        }

        public string PistonPinMass
        {
            get { return ViewUnits.ToView(pistonPinMass.Value, units.MassViewUnit).ToString("F3"); }
            set { pistonPinMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string PinLockMass
        {
            get { return (ViewUnits.ToView(pinLockMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { pinLockMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string RodTotalMass
        {
            get { return (ViewUnits.ToView(rodTotalMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { rodTotalMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }
        /// <summary>
        /// Read-only: there is no setter, so the grid can only display this mass.
        /// </summary>
        public string RodSmallEndMass
        {
            get { return (ViewUnits.ToView(rodSmallEndMass.Value, units.MassViewUnit)).ToString("F3"); }
        }

        public string RodBigEndMass
        {
            get { return (ViewUnits.ToView(rodBigEndMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { rodBigEndMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string RodBearingMass
        {
            get { return (ViewUnits.ToView(rodBearingMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { rodBearingMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string SupportRailMass
        {
            get { return (ViewUnits.ToView(supportRailMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { supportRailMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string CylindersPerBobMass
        {
            get
            {
                return cylindersPerBobMass.Value.ToString();
            }
            // Whole numbers only, with no unit conversion; int.Parse throws on text such as "2.5".
            set { cylindersPerBobMass.Value = int.Parse(value); }
        }

        public string OilMass
        {
            get { return (ViewUnits.ToView(oilMass.Value, units.MassViewUnit)).ToString("F3"); }
            set { oilMass.Value = (ViewUnits.ToModel(MathUtil.Truncate(double.Parse(value), 3), units.MassViewUnit)); }
        }

        public string OverbalancePercent
        {
            // Percentages are shown and stored without unit conversion, using the same
            // three-decimal format as the masses.
            get { return (overbalancePercent.Value).ToString("F3"); }
            set { overbalancePercent.Value = (MathUtil.Truncate(double.Parse(value),3)); }
        }

        public string ReciprocatingPercent
        {
            get { return (reciprocatingPercent.Value).ToString("F3"); }
            set { reciprocatingPercent.Value = (MathUtil.Truncate(double.Parse(value), 3)); }
        }

        public string RotatingPercent
        {
            get { return (rotatingPercent.Value).ToString("F3"); }
            set { rotatingPercent.Value = (MathUtil.Truncate(double.Parse(value), 3)); }
        }

        /// <summary>
        /// Read-only result: there is no setter, so the value only changes through the view model.
        /// </summary>
        public string TotalMass
        {
            get { return ViewUnits.ToView(totalMass.Value, units.MassViewUnit).ToString("F3"); }
        }

        /// <summary>
        /// Created together with the control; the constructor hands it the view model's engines,
        /// and Init subscribes to its EngineSelected event.
        /// </summary>
        public Balancer.UserControls.EngineSelectionDialog engineSelection = new Balancer.UserControls.EngineSelectionDialog();
        Balancer.ViewModel.BobWeights viewModel = new Balancer.ViewModel.BobWeights();
        Balancer.ViewModel.Property<double> pistonMass;
        Balancer.ViewModel.Property<double> pistonRingMass;
        Balancer.ViewModel.Property<double> pistonPinMass;
        Balancer.ViewModel.Property<double> pinLockMass;
        Balancer.ViewModel.Property<double> rodTotalMass;
        Balancer.ViewModel.Property<double> rodSmallEndMass;
        Balancer.ViewModel.Property<double> rodBigEndMass;
        Balancer.ViewModel.Property<double> rodBearingMass;
        Balancer.ViewModel.Property<double> supportRailMass;
        Balancer.ViewModel.Property<int> cylindersPerBobMass;
        Balancer.ViewModel.Property<double> oilMass;
        Balancer.ViewModel.Property<double> overbalancePercent;
        Balancer.ViewModel.Property<double> reciprocatingPercent;
        Balancer.ViewModel.Property<double> rotatingPercent;
        Balancer.ViewModel.Property<double> totalMass;
        /// <summary>
        /// Supplies MassViewUnit, the display unit used by every mass getter and setter.
        /// </summary>
        Balancer.ViewModel.Units units = new Balancer.ViewModel.Units();
    }
}
