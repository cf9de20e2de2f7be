/*
 * A gauge control that adds minimum, maximum, major and minor interval and value as WPF dependency
 * properties. Each CLR setter calls SetValue and then raises PropertyChanged with its own name.
 * XAML and bindings call SetValue directly, so they skip that notification. The constructor
 * registers the control as a weak listener on the application's UpdateBindingTargetsEventManager
 * before InitializeComponent loads the XAML. When that event arrives, the control raises
 * PropertyChanged with a null name, which WPF treats as a change to every property.
 */
using ActiproSoftware.Windows.Controls.Gauge;
using Balancer.ViewModel;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MsgUtil = Balancer.Utilities.MessageUtil;
using System.Runtime.CompilerServices;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for LinearRpmGauge.xaml
    /// </summary>
    public partial class LinearRpmGauge : LinearGauge, System.ComponentModel.INotifyPropertyChanged, IWeakEventListener
    {
        public static DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(Double), typeof(LinearRpmGauge));
        public double Minimum
        {
            get { return (double)GetValue(LinearRpmGauge.MinimumProperty); }
            set
            {
                SetValue(LinearRpmGauge.MinimumProperty, value);
                NotifyPropertyChanged();
            }
        }

        public static DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(Double), typeof(LinearRpmGauge));
        public double Maximum
        {
            get { return (double)GetValue(LinearRpmGauge.MaximumProperty); }
            set
            {
                SetValue(LinearRpmGauge.MaximumProperty, value);
                NotifyPropertyChanged();
            }
        }

        public static DependencyProperty MajorIntervalProperty = DependencyProperty.Register("MajorInterval", typeof(Double), typeof(LinearRpmGauge));
        public double MajorInterval
        {
            get { return (double)GetValue(LinearRpmGauge.MajorIntervalProperty); }
            set
            {
                SetValue(LinearRpmGauge.MajorIntervalProperty, value);
                NotifyPropertyChanged();
            }
        }

        public static DependencyProperty MinorIntervalProperty = DependencyProperty.Register("MinorInterval", typeof(Double), typeof(LinearRpmGauge));
        public double MinorInterval
        {
            get { return (double)GetValue(LinearRpmGauge.MinorIntervalProperty); }
            set
            {
                SetValue(LinearRpmGauge.MinorIntervalProperty, value);
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Only Value has metadata, so it starts at 1200.0. Minimum, Maximum and both intervals
        /// start at the type default of 0.0 until XAML or code sets them.
        /// </summary>
        public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Double), typeof(LinearRpmGauge),
                                                            new FrameworkPropertyMetadata() { DefaultValue = 1200.0 });
        public double Value
        {
            get { return (double)GetValue(LinearRpmGauge.ValueProperty); }
            set
            {
                SetValue(LinearRpmGauge.ValueProperty, value);
                NotifyPropertyChanged();
            }
        }



        #region Constructor
        public LinearRpmGauge()
        {
            // The weak-event manager keeps no strong reference from the application to the gauge,
            // so registering does not by itself keep the control alive.
            UpdateBindingTargetsEventManager.AddListener(App.Current, this);

            InitializeComponent();
        }
        #endregion

        #region Notifications    
        /// <summary>
        /// The empty handler means the event is never null, so the notify methods can invoke it
        /// without a null check.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (_, _1) => { };

        /// <summary>
        /// Passes the name obtained from the expression to the string overload, so both overloads
        /// raise the same event.
        /// </summary>
        void NotifyPropertyChanged<T>(Expression<Func<T>> expr)
        {
            NotifyPropertyChanged(MsgUtil.GetPropertyName(expr));
        }

        /// <summary>
        /// CallerMemberName fills in the calling member's name. A call from the Minimum setter
        /// therefore raises "Minimum".
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only the update-binding-targets manager is handled. Any other manager gets false,
            // meaning the event was not handled here.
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
