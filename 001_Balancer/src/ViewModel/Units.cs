using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZALTEMEX.Quantities;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// The view units the operator has chosen. Each setter raises PropertyChanged under its own
    /// name (LengthViewUnit, MassViewUnit, ForceViewUnit, AngleViewUnit, MomentDisplay), which
    /// MeasurementData, BalanceCalc and LegacyViewModel switch on.
    /// </summary>
    public class Units : INotifyPropertyChanged2
    {
        private LengthUnit lengthViewUnit = ViewUnits.LengthDefaultViewUnit;
        private MassUnit massViewUnit = ViewUnits.MassDefaultViewUnit;
        private ForceUnit forceViewUnit = ViewUnits.ForceDefaultViewUnit;
        private AngleUnit angleViewUnit = ViewUnits.AngleDefaultViewUnit;
        private MomentDisplayMode momentDisplay;

        public LengthUnit LengthViewUnit
        {
            get { return lengthViewUnit; }
            set
            {
                lengthViewUnit = value;
                NotifyPropertyChanged();
            }
        }

        public MassUnit MassViewUnit
        {
            get { return massViewUnit; }
            set
            {
                massViewUnit = value;
                NotifyPropertyChanged();
            }
        }

        public ForceUnit ForceViewUnit
        {
            get { return forceViewUnit; }
            set
            {
                forceViewUnit = value;
                NotifyPropertyChanged();
            }
        }

        public AngleUnit AngleViewUnit
        {
            get { return angleViewUnit; }
            set
            {
                angleViewUnit = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Whether moments are shown as moments or as the mass that gives them at the correction
        /// radius; see MomentToView.
        /// </summary>
        public MomentDisplayMode MomentDisplay
        {
            get { return momentDisplay; }
            set
            {
                momentDisplay = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Built from the mass and length view units on every read, for example gram-inch.
        /// </summary>
        public MomentUnitPair MomentViewUnit
        {
            get { return new MomentUnitPair(MassViewUnit, LengthViewUnit); }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Goes through the setters, so each unit raises its own change.
        /// </summary>
        public void Reset()
        {
            LengthViewUnit = ViewUnits.LengthDefaultViewUnit;
            MassViewUnit = ViewUnits.MassDefaultViewUnit;
            ForceViewUnit = ViewUnits.ForceDefaultViewUnit;
            AngleViewUnit = ViewUnits.AngleDefaultViewUnit;
            MomentDisplay = MomentDisplayMode.Mass;
        }

        /// <summary>
        /// A model moment in view units. As a mass, the moment is divided by the correction radius
        /// first: 0.02 kg·m at 0.1 m shows as 200 g.
        /// </summary>
        public double MomentToView(double moment, double correctionRadius)
        {
            if (MomentDisplay == MomentDisplayMode.Mass)
            {
                return ViewUnits.ToView(moment / correctionRadius, MassViewUnit);
            }
            return ViewUnits.ToView(moment, MomentViewUnit);
        }

        /// <summary>
        /// MomentToView with two decimals and the unit symbol, for example "200.00 g".
        /// </summary>
        public string MomentToString(double moment, double correctionRadius)
        {
            if (MomentDisplay == MomentDisplayMode.Mass)
            {
                return ViewUnits.ToString(moment / correctionRadius, MassViewUnit);
            }
            return ViewUnits.ToString(moment, MomentViewUnit);
        }
    }
}
