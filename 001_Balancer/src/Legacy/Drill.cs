/*
 * Wraps a drill model so a view can read and set its diameter, tip angle, maximum depths and hole
 * clearance as unit-aware values, while the model keeps plain SI numbers. Getters build lengths
 * from the model's values, and setters write the SI value back and raise a change notification for
 * that property. The instance binds to the current view model's units on construction and again
 * whenever the application loads a new view model. When the length display unit changes, it raises
 * change notifications for every length property so bound views redisplay them in the new unit.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Balancer.ViewModel;
using Balancer.Utilities;
using PhysicsUnits;
using NLog;
using System.Linq.Expressions;


namespace Balancer.Legacy
{
    /// <summary>
    /// Class to handle settings for drill variables, no calculations done
    /// Maintains relationships and publishes events.
    /// All accessor values are in model units of SI
    /// </summary>
    public class Drill : LamdaExpressionINotifyPropertyChanged
    {

        /// <summary>
        /// Units object whose PropertyChanged this instance listens to; it is replaced each time a
        /// view model is loaded.
        /// </summary>
        private Balancer.ViewModel.Units units;
        /// <summary>
        /// Underlying model. Every property reads and writes it directly, so this class holds no
        /// copies of drill values.
        /// </summary>
        private Balancer.Model.IDrill drill;
        public const double minIncludedTipAngle = 30;
        public const double maxIncludedTipAngle = 180;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="drill">underlying drill model</param>
        public Drill(Balancer.Model.IDrill drill)
        {
            LoadViewModel(App.Current.ViewModel);
            // Lets a view model loaded later rebind the units without rebuilding this object.
            App.Current.LoadViewModelEvent += LoadViewModel;
            logger.Debug("Drill constructor called");

            this.drill = drill;
        }

        /// <summary>
        /// Adapts the application event to the overload that takes the view model directly.
        /// </summary>
        void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            units = viewModelRoot.units;
            units.PropertyChanged += ViewUnitsPropertyChangedHandler;
        }

        ~Drill()
        {
            logger.Trace("updated user settings for drill");
        }

        private void ViewUnitsPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null) //signal from central location that all units have changed
            {

            }
            else if (e.PropertyName == GetPropertyNameFromExpression(() => units.LengthViewUnit))
            {
                logger.Debug("DrillCalcs received VMLengthViewUnits event");
                // The stored SI values have not changed; these notifications only make views
                // re-read and reformat all four lengths in the new unit.
                NotifyPropertyChanged(() => Diameter);
                NotifyPropertyChanged(() => BitMaxDepth);
                NotifyPropertyChanged(() => OperatorMaxDepth);
                NotifyPropertyChanged(() => DrillHoleClearance);
            }
        }

        #region public methods and properties

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Drill diameter with associated vm events
        /// </summary>
        public PhysicsUnits.Length Diameter
        {
            get
            {
                // Each read returns a new length built from the SI model value, so changing the
                // returned object does not change the model.
                return new Length(drill.Diameter);
            }
            set
            {
                // Only the SI value reaches the model, whatever unit the incoming length was
                // entered in.
                drill.Diameter = value.ModelUnitsValue;
                NotifyPropertyChanged(() => Diameter);
            }
        }

        /// <summary>
        /// drill tip angle as an included angle with associated vm events
        /// </summary>
        public double IncludedTipAngle
        {
            get
            {
                return drill.IncludedTipAngle;
            }
            set
            {
                // Values are in radians. Zero or negative becomes 118 degrees (about 2.0595 rad),
                // anything above pi is clamped to pi, and exactly pi is accepted.
                if (value <= 0)
                {
                    logger.Error("attempt to set drill included angle <= 0, set to default tip angle");
                    drill.IncludedTipAngle = DegreesToRadians(118);
                }
                else if (value > Math.PI)
                {
                    logger.Error("attempt to set drill included angle >180 (concave drill), set to max of 180 degrees");
                    drill.IncludedTipAngle = Math.PI;
                }
                else
                    drill.IncludedTipAngle = value;
                // Raised on every path, including when the stored value differs from the one
                // requested.
                NotifyPropertyChanged(() => IncludedTipAngle);
            }
        }

        /// <summary>
        /// Follows the same pattern as Diameter: getters wrap the SI model value, and setters store
        /// the SI value and notify.
        /// </summary>
        public PhysicsUnits.Length BitMaxDepth
        {
            get
            {
                return new Length(drill.BitDepthMaximum);
            }
            set
            {
                drill.BitDepthMaximum = value.ModelUnitsValue;
                NotifyPropertyChanged(() => BitMaxDepth);
            }
        }

        public PhysicsUnits.Length OperatorMaxDepth
        {
            get
            {
                return new Length(drill.OperatorDepthMaximum);
            }
            set
            {
                drill.OperatorDepthMaximum = value.ModelUnitsValue;
                NotifyPropertyChanged(() => OperatorMaxDepth);
            }
        }

        public PhysicsUnits.Length DrillHoleClearance
        {
            get
            {
                return new Length(drill.DrillHoleClearance);
            }
            set
            {
                drill.DrillHoleClearance = value.ModelUnitsValue;
                NotifyPropertyChanged(() => DrillHoleClearance);
            }
        }

        /// <summary>
        /// converts radians to degrees
        /// </summary>
        /// <param name="rads">angle in radians to convert</param>
        /// <returns>angle in degrees</returns>
        public double RadiansToDegrees(double rads)
        {
            // Example: pi radians gives pi * 360 / (2 * pi) = 180 degrees.
            return rads * 360 / (2 * Math.PI);
        }

        /// <summary>
        /// converts degrees to radians
        /// </summary>
        /// <param name="degrees">angle in degrees to convert</param>
        /// <returns>angle in radians</returns>
        public double DegreesToRadians(double degrees)
        {
            // Example: 118 degrees gives 118 * 2 * pi / 360, about 2.0595 radians, the value the
            // tip-angle setter falls back to.
            return degrees * 2 * Math.PI / 360;
        }

        #endregion
    }

}
