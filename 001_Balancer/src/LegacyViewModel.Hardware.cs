/*
 * Exposes the balancing model to the GUI as bindable properties: balance-calculation outputs,
 * add/remove-mass and quantization choices, sector counts, VFD and measurement settings, hardware
 * and switch status, GPIO lines, controller versions and last-measurement RPM figures. Most
 * getters read straight from MODEL's sub-objects, some turning radian angles into whole-degree
 * strings or model lengths into the chosen view unit. Validated setters share one pattern: save
 * the old model value, check the new one, write it to the model, send it to the hardware through a
 * ModelCommand call, raise change notifications, and on any exception restore the saved value
 * without rethrowing. Derived flags such as VMUserControlsEnabled and VMBalancerState combine the
 * E-stop, DAQ-initialized and calibration states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using NLog;
//
// ViewModel used to implement the 'Balance Balancer 2' GUI
//
namespace Balancer
{
    /// <summary>
    ///  Primary ViewModel for the 'Balance Balancer 2' application.
    /// <para/>
    /// The nearly all the properties of the ViewModel are wrappers around, and provide a 
    /// uniform abstraction for, the views of the actual Model.
    /// <para/>
    /// As such, the class is somewhat more verbose then it needs to be. Since WinForms does not 
    /// have automatic bindings, that burden falls on the ViewModel.
    /// <para/>
    /// In particular, there are a number of cases where the ViewModel does not just simply forward
    /// calls to underlying Model views, but has additional member variables to provide additional
    /// computations to the GUI and to help WinForms programmers use a more familiar usage model.
    /// 
    /// </summary>
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// VMRightPlaneTwoHoleHoleOneAngleOutput
        /// </summary>
        public string VMRightPlaneTwoHoleHoleOneAngleOutputDegreesString
        {
            get
            {
                // The angle in the model is passed through RadiansToDegrees and formatted with F0,
                // so it shows no decimals and is rounded: 89.6 shows as "90 °" and 12.3 as "12 °".
                // The degree sign follows a space. Every DegreesString property below follows this
                // same shape, each reading its own BalCalc field.
                return String.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneAngleOutput));
            }
        }

        /// <summary>
        /// VMRightPlaneTwoHoleHoleOneAxialHoleRotorRadius
        /// </summary>
        public double VMRightPlaneTwoHoleHoleOneAxialHoleRotorRadius
        {
            get
            {
                // ModelUnitsValue is the length in model units; ToView gets it together with the
                // current units.LengthViewUnit, so the number on screen follows the user's
                // length-unit choice. When the length unit changes, the same model value yields a
                // different double here, and nothing is stored in the view model itself.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMRightPlaneTwoHoleHoleOneDepth
        /// </summary>
        public double VMRightPlaneTwoHoleHoleOneDepth
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMRightPlaneTwoHoleHoleTwoAngleOutput
        /// </summary>
        public string VMRightPlaneTwoHoleHoleTwoAngleOutputDegreesString
        {
            get
            {
                // Hole two's angle is read from its own BalCalc field and rounded on its own, so
                // it is not derived from hole one's displayed value.
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoAngleOutput));
            }
        }

        /// <summary>
        /// VMRightPlaneTwoHoleHoleTwoAxialHoleRotorRadius
        /// </summary>
        public double VMRightPlaneTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMRightPlaneTwoHoleHoleTwoDepth
        /// </summary>
        public double VMRightPlaneTwoHoleHoleTwoDepth
        {
            get
            {
                // Depth, like radius, is converted on every read; this property caches nothing, so
                // it always shows the current BalCalc result in the current length unit.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternNumHoles
        /// </summary>
        public int VMRightPlaneAutoPatternNumHoles
        {
            get
            {
                // A plain count, passed through unconverted and unformatted.
                return MODEL.MEAS.BalCalc.RightPlaneAutoPatternNumHoles;
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternFirstHoleAngle
        /// </summary>
        public string VMRightPlaneAutoPatternFirstHoleAngleDegreesString
        {
            get
            {
                // First, delta and last angles of the auto pattern each come from their own
                // BalCalc field and are each rounded to whole degrees on their own; none of the
                // three strings is computed from the others here.
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneAutoPatternFirstHoleAngle));
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternDeltaAngle
        /// </summary>
        public string VMRightPlaneAutoPatternDeltaAngleDegreesString
        {
            get
            {
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneAutoPatternDeltaAngle));
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternLastHoleAngle
        /// </summary>
        public string VMRightPlaneAutoPatternLastHoleAngleDegreesString
        {
            get
            {
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneAutoPatternLastHoleAngle));
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternHoleDepth
        /// </summary>
        public double VMRightPlaneAutoPatternHoleDepth
        {
            get
            {
                // Auto-pattern depth and radius use the same model-to-view length conversion as
                // the two-hole values above.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneAutoPatternHoleDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMRightPlaneAutoPatternAxialHoleRotorRadius
        /// </summary>
        public double VMRightPlaneAutoPatternAxialHoleRotorRadius
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleOneAngleOutput
        /// </summary>
        public string VMStaticBalanceTwoHoleHoleOneAngleOutputDegreesString
        {
            get
            {
                // The static-balance group mirrors the right-plane group property for property,
                // but every read goes to the StaticBalance fields of BalCalc.
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneAngleOutput));
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleOneAxialHoleRotorRadius
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleOneAxialHoleRotorRadius
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleOneDepth
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleOneDepth
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleTwoAngleOutput
        /// </summary>
        public string VMStaticBalanceTwoHoleHoleTwoAngleOutputDegreesString
        {
            get
            {
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoAngleOutput));
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceTwoHoleHoleTwoDepth
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleTwoDepth
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternNumHoles
        /// </summary>
        public int VMStaticBalanceAutoPatternNumHoles
        {
            get
            {
                // The hole count for the static-balance auto pattern, passed through unchanged.
                return MODEL.MEAS.BalCalc.StaticBalanceAutoPatternNumHoles;
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternSlugOverallLen
        /// </summary>
        public double VMStaticBalanceAutoPatternSlugOverallLen
        {
            get
            {
                // The slug's cylinder and cone lengths are added in model units first and
                // converted once. For example, a cylinder of 10 and a cone of 4 model units give
                // 14, and only that 14 goes to ToView.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.StaticBalanceAutoPatternSlugConeLen.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternFirstHoleAngle
        /// </summary>
        public string VMStaticBalanceAutoPatternFirstHoleAngleDegreesString
        {
            get
            {
                // Static-balance auto-pattern angles use the same per-field whole-degree rounding
                // as the right plane.
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternFirstHoleAngle));
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternDeltaAngle
        /// </summary>
        public string VMStaticBalanceAutoPatternDeltaAngleDegreesString
        {
            get
            {
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternDeltaAngle));
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternLastHoleAngle
        /// </summary>
        public string VMStaticBalanceAutoPatternLastHoleAngleDegreesString
        {
            get
            {
                return string.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternLastHoleAngle));
            }
        }

        /// <summary>
        /// VMStaticBalanceAutoPatternHoleDepth
        /// </summary>
        public double VMStaticBalanceAutoPatternHoleDepth
        {
            get
            {
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternHoleDepth.ModelUnitsValue, units.LengthViewUnit);
            }
        }
        /// <summary>
        /// VMStaticBalanceAutoPatternAxialHoleRotorRadius
        /// </summary>
        public double VMStaticBalanceAutoPatternAxialHoleRotorRadius
        {
            get
            {
                // Static-balance auto-pattern radius, converted to the current length view unit.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternAxialHoleRotorRadius.ModelUnitsValue, units.LengthViewUnit);
            }
        }

        /// <summary>
        /// Orientation flags are read-only and are not announced through NotifyPropertyChanged in
        /// this file. The axial and radial flags are separate model fields, not one computed as the
        /// negation of the other here.
        /// </summary>
        public bool VMLeftPlaneHoleOrientationIsAxial
        {
            get
            {
                return MODEL.MEAS.BalCalc.LeftPlaneHoleOrientationIsAxial;
            }
        }

        public bool VMRightPlaneHoleOrientationIsAxial
        {
            get
            {
                return MODEL.MEAS.BalCalc.RightPlaneHoleOrientationIsAxial;
            }
        }

        public bool VMStaticBalanceHoleOrientationIsAxial
        {
            get
            {
                return MODEL.MEAS.BalCalc.StaticBalanceHoleOrientationIsAxial;
            }
        }

        /// <summary>
        /// Read from BalCalc's own radial field rather than derived as the opposite of
        /// VMLeftPlaneHoleOrientationIsAxial.
        /// </summary>
        public bool VMLeftPlaneHoleOrientationIsRadial
        {
            get
            {
                return MODEL.MEAS.BalCalc.LeftPlaneHoleOrientationIsRadial;
            }
        }

        public bool VMRightPlaneHoleOrientationIsRadial
        {
            get
            {
                return MODEL.MEAS.BalCalc.RightPlaneHoleOrientationIsRadial;
            }
        }

        public bool VMStaticBalanceHoleOrientationIsRadial
        {
            get
            {
                return MODEL.MEAS.BalCalc.StaticBalanceHoleOrientationIsRadial;
            }
        }

        /// <summary>
        /// VMRightPlaneAddMass
        /// </summary>
        public bool VMRightPlaneAddMass
        {
            get
            {
                // Wraps the same model field, MODEL.RightPlaneProBalAddMass, that
                // VMRightPlaneProBalAddMass wraps. The two differ only in that this setter raises
                // notifications.
                return MODEL.RightPlaneProBalAddMass;
            }
            set
            {
                // After the write, both this property and VMRightPlaneMassModeName are announced.
                // The mode name is computed from this flag and has no setter of its own, so a
                // bound label would not refresh without the second call.
                MODEL.RightPlaneProBalAddMass = value;
                NotifyPropertyChanged(() => VMRightPlaneAddMass);
                NotifyPropertyChanged(() => VMRightPlaneMassModeName);
            }
        }


        /// <summary>
        /// VMRightPlaneMassModeName
        /// </summary>
        public string VMRightPlaneMassModeName
        {
            get
            {
                // true gives "Add" and false gives "Subtract"; the text is computed on every read
                // from the model flag.
                return (VMRightPlaneAddMass ? "Add" : "Subtract");
            }
        }

        /// <summary>
        /// VMLeftPlaneAddMass
        /// </summary>
        public bool VMLeftPlaneAddMass
        {
            get
            {
                return MODEL.LeftPlaneProBalAddMass;
            }
            set
            {
                // Same pattern as the right plane: write the model, then announce both the flag
                // and the mode name that depends on it.
                MODEL.LeftPlaneProBalAddMass = value;
                NotifyPropertyChanged(() => VMLeftPlaneAddMass);
                NotifyPropertyChanged(() => VMLeftPlaneMassModeName);
            }
        }

        /// <summary>
        /// VMLeftPlaneMassModeName
        /// </summary>
        public string VMLeftPlaneMassModeName
        {
            get
            {
                return (VMLeftPlaneAddMass ? "Add" : "Subtract");
            }
        }
        /// <summary>
        /// VMLeftPlaneProBalAddMass
        /// </summary>
        public bool VMLeftPlaneProBalAddMass
        {
            // A second wrapper over MODEL.LeftPlaneProBalAddMass whose setter raises no change
            // notification, so controls bound to VMLeftPlaneAddMass or VMLeftPlaneMassModeName are
            // not told when the value changes through this path.
            get
            {
                return MODEL.LeftPlaneProBalAddMass;
            }
            set
            {
                MODEL.LeftPlaneProBalAddMass = value;
            }
        }


        /// <summary>
        /// VMLeftPlaneProBalAddMassChecked
        /// </summary>
        public bool VMLeftPlaneProBalAddMassChecked
        {
            // The Checked and RemoveMassChecked pair lets two radio-button style controls share
            // one bool. For example, selecting "remove" writes true to RemoveMassChecked, which
            // stores false as the add flag, and the add button's getter then reads false. Both
            // setters go through VMLeftPlaneProBalAddMass, so neither notifies.
            get
            {
                return VMLeftPlaneProBalAddMass;
            }
            set
            {
                VMLeftPlaneProBalAddMass = value;
            }
        }

        /// <summary>
        /// VMLeftPlaneProBalRemoveMassChecked
        /// </summary>
        public bool VMLeftPlaneProBalRemoveMassChecked
        {
            get
            {
                return !VMLeftPlaneProBalAddMass;
            }
            set
            {
                // Negated on write, so writing false here (the remove button unchecking) stores
                // true as the add flag. If the add button writes true and the remove button writes
                // false, the two writes agree and the order does not matter.
                VMLeftPlaneProBalAddMass = !value;
            }
        }

        /// <summary>
        /// VMRightPlaneProBalAddMass
        /// </summary>
        public bool VMRightPlaneProBalAddMass
        {
            get
            {
                // Right-plane counterpart of VMLeftPlaneProBalAddMass, writing
                // MODEL.RightPlaneProBalAddMass with no notification.
                return MODEL.RightPlaneProBalAddMass;
            }
            set
            {
                MODEL.RightPlaneProBalAddMass = value;
            }
        }

        /// <summary>
        /// VMRightPlaneProBalAddMassChecked
        /// </summary>
        public bool VMRightPlaneProBalAddMassChecked
        {
            get
            {
                // Add and remove checks for the right plane, derived from the one model flag in
                // the same way as the left plane, with the remove state as its negation.
                return VMRightPlaneProBalAddMass;
            }
            set
            {
                VMRightPlaneProBalAddMass = value;
            }
        }

        /// <summary>
        /// VMRightPlaneProBalRemoveMassChecked
        /// </summary>
        public bool VMRightPlaneProBalRemoveMassChecked
        {
            get
            {
                return !VMRightPlaneProBalAddMass;
            }
            set
            {
                VMRightPlaneProBalAddMass = !value;
            }
        }

        /// <summary>
        /// VMLeftCoupleAddMass
        /// </summary>
        public bool VMLeftCoupleAddMass
        {
            // Couple add-mass flag. Unlike the plane ProBal wrappers, the Checked properties below
            // route through this notifying setter.
            get
            {
                return MODEL.LeftCoupleAddMass;
            }
            set
            {
                MODEL.LeftCoupleAddMass = value;
                // Announces the flag and VMLeftCoupleMassModeName, which is derived from it.
                NotifyPropertyChanged(() => VMLeftCoupleAddMass);
                NotifyPropertyChanged(() => VMLeftCoupleMassModeName);
            }
        }

        /// <summary>
        /// VMLeftCoupleAddMassChecked
        /// </summary>
        public bool VMLeftCoupleAddMassChecked
        {
            // Because this setter calls VMLeftCoupleAddMass, checking either the add or the remove
            // control raises notifications for the flag and the mode name, but not for these
            // Checked properties themselves.
            get
            {
                return VMLeftCoupleAddMass;
            }
            set
            {
                VMLeftCoupleAddMass = value;
            }
        }

        /// <summary>
        /// VMLeftCoupleRemoveMassChecked
        /// </summary>
        public bool VMLeftCoupleRemoveMassChecked
        {
            get
            {
                return !VMLeftCoupleAddMass;
            }
            set
            {
                // Stores the inverse: writing true to "remove" stores false for add, so
                // VMLeftCoupleMassModeName then reads "Subtract".
                VMLeftCoupleAddMass = !value;
            }
        }

        /// <summary>
        /// VMLeftCoupleMassModeName
        /// </summary>
        public string VMLeftCoupleMassModeName
        {
            get
            {
                // Mode text for the left couple, "Add" when the flag is true and "Subtract"
                // otherwise.
                return (VMLeftCoupleAddMass ? "Add" : "Subtract");
            }
        }

        /// <summary>
        /// VMRightCoupleAddMass
        /// </summary>
        public bool VMRightCoupleAddMass
        {
            get
            {
                // Right-couple twin of the left-couple group: the setter writes the model and
                // announces the flag and its mode name.
                return MODEL.RightCoupleAddMass;
            }
            set
            {
                MODEL.RightCoupleAddMass = value;
                NotifyPropertyChanged(() => VMRightCoupleAddMass);
                NotifyPropertyChanged(() => VMRightCoupleMassModeName);
            }
        }

        /// <summary>
        /// VMRightCoupleAddMassChecked
        /// </summary>
        public bool VMRightCoupleAddMassChecked
        {
            get
            {
                return VMRightCoupleAddMass;
            }
            set
            {
                // Checking add or remove for the right couple goes through the notifying
                // VMRightCoupleAddMass setter.
                VMRightCoupleAddMass = value;
            }
        }

        /// <summary>
        /// VMRightCoupleRemoveMassChecked
        /// </summary>
        public bool VMRightCoupleRemoveMassChecked
        {
            get
            {
                return !VMRightCoupleAddMass;
            }
            set
            {
                VMRightCoupleAddMass = !value;
            }
        }

        /// <summary>
        /// VMRightCoupleMassModeName
        /// </summary>
        public string VMRightCoupleMassModeName
        {
            get
            {
                return (VMRightCoupleAddMass ? "Add" : "Subtract");
            }
        }

        /// <summary>
        /// VMLeftSectorQuantizationOn
        /// </summary>
        public bool VMLeftSectorQuantizationOn
        {
            get
            {
                // On and Off are two views of one model bool in MODEL.MEAS.CALC, so a pair of
                // option controls can bind to them. The setters write straight through, with no
                // validation and no notification.
                return MODEL.MEAS.CALC.LeftProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.LeftProBalSectorQuantizationOn = value;
            }
        }

        /// <summary>
        /// VMLeftSectorQuantizationOff
        /// </summary>
        public bool VMLeftSectorQuantizationOff
        {
            get
            {
                // Read as the negation of the On flag. Writing true here turns quantization off,
                // and writing false turns it on.
                return !MODEL.MEAS.CALC.LeftProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.LeftProBalSectorQuantizationOn = !value;
            }
        }

        /// <summary>
        /// VMLeftCoupleQuantizationOn
        /// </summary>
        public bool VMLeftCoupleQuantizationOn
        {
            get
            {
                // Left couple quantization uses the same On/Off pairing over
                // LeftCoupleProBalQuantizationOn.
                return MODEL.MEAS.CALC.LeftCoupleProBalQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.LeftCoupleProBalQuantizationOn = value;
            }
        }

        /// <summary>
        /// VMLeftCoupleQuantizationOff
        /// </summary>
        public bool VMLeftCoupleQuantizationOff
        {
            get
            {
                return !MODEL.MEAS.CALC.LeftCoupleProBalQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.LeftCoupleProBalQuantizationOn = !value;
            }
        }

        /// <summary>
        /// VMRightSectorQuantizationOn
        /// </summary>
        public bool VMRightSectorQuantizationOn
        {
            get
            {
                // Right sector quantization, paired On/Off over one model flag.
                return MODEL.MEAS.CALC.RightProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.RightProBalSectorQuantizationOn = value;
            }
        }

        /// <summary>
        /// VMRightSectorQuantizationOff
        /// </summary>
        public bool VMRightSectorQuantizationOff
        {
            get
            {
                return !MODEL.MEAS.CALC.RightProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.RightProBalSectorQuantizationOn = !value;
            }
        }

        /// <summary>
        /// VMRightCoupleQuantizationOn
        /// </summary>
        public bool VMRightCoupleQuantizationOn
        {
            get
            {
                // Right couple quantization, paired On/Off over one model flag.
                return MODEL.MEAS.CALC.RightCoupleProBalQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.RightCoupleProBalQuantizationOn = value;
            }
        }

        /// <summary>
        /// VMRightCoupleQuantizationOff
        /// </summary>
        public bool VMRightCoupleQuantizationOff
        {
            get
            {
                return !MODEL.MEAS.CALC.RightCoupleProBalQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.RightCoupleProBalQuantizationOn = !value;
            }
        }

        public bool VMStaticUnbalanceProBalSectorQuantizationOn
        {
            get
            {
                // Static-unbalance quantization follows the same On/Off pattern over
                // StaticUnbalanceProBalSectorQuantizationOn.
                return MODEL.MEAS.CALC.StaticUnbalanceProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.StaticUnbalanceProBalSectorQuantizationOn = value;
            }
        }
        public bool VMStaticUnbalanceProBalSectorQuantizationOff
        {
            get
            {
                return !MODEL.MEAS.CALC.StaticUnbalanceProBalSectorQuantizationOn;
            }
            set
            {
                MODEL.MEAS.CALC.StaticUnbalanceProBalSectorQuantizationOn = !value;
            }
        }

        /// <summary>
        /// VMLeftPlaneNumSectors
        /// </summary>
        public int VMLeftPlaneNumSectors
        {
            get
            {
                return MODEL.MEAS.CALC.LeftPlaneProBalNumSectors;
            }
            set
            {
                // Saves the current count so the catch block can put it back if a check or the
                // model write throws.
                int x = MODEL.MEAS.CALC.LeftPlaneProBalNumSectors;
                try
                {
                    ValidateIsNotNull(value, "Number of sectors is required");
                    // The accepted range runs from 3 up to _degreesPerRev, the same bound every
                    // sector-count setter uses. A value of 2 falls outside it, so the model keeps
                    // its old count.
                    ValidateWithinRange(value, 3, _degreesPerRev, "Number of sectors must be 3-360.");
                    MODEL.MEAS.CALC.LeftPlaneProBalNumSectors = value;
                    logger.Info("Left Plane Number of sectors set.");
                }
                catch (Exception)
                {
                    // Restores the saved count and returns without rethrowing, so a rejected entry
                    // leaves the model unchanged and the caller sees no exception. No notification
                    // is raised on either path.
                    MODEL.MEAS.CALC.LeftPlaneProBalNumSectors = x;
                    return;
                }
            }
        }

        /// <summary>
        /// VMRightPlaneNumSectors
        /// </summary>
        public int VMRightPlaneNumSectors
        {
            get
            {
                return MODEL.MEAS.CALC.RightPlaneProBalNumSectors;
            }
            set
            {
                // Right-plane sector count: same save, check, write and restore sequence, on
                // RightPlaneProBalNumSectors.
                int x = MODEL.MEAS.CALC.RightPlaneProBalNumSectors;
                try
                {
                    ValidateIsNotNull(value, "Number of sectors is required");
                    ValidateWithinRange(value, 3, _degreesPerRev, "Number of sectors must be 3-360.");
                    MODEL.MEAS.CALC.RightPlaneProBalNumSectors = value;
                    logger.Info("Right Plane Number of sectors set.");
                }
                catch (Exception)
                {
                    MODEL.MEAS.CALC.RightPlaneProBalNumSectors = x;
                    return;
                }
            }
        }

        /// <summary>
        /// VMLeftCoupleNumSectors
        /// </summary>
        public int VMLeftCoupleNumSectors
        {
            get
            {
                return MODEL.MEAS.CALC.LeftCoupleProBalNumSectors;
            }
            set
            {
                // Left-couple sector count, validated to the same 3.._degreesPerRev range with the
                // prior value restored on failure.
                int x = MODEL.MEAS.CALC.LeftCoupleProBalNumSectors;
                try
                {
                    ValidateIsNotNull(value, "Number of sectors is required");
                    ValidateWithinRange(value, 3, _degreesPerRev, "Number of sectors must be 3-360.");
                    MODEL.MEAS.CALC.LeftCoupleProBalNumSectors = value;
                    logger.Info("Left Couple Number of sectors set.");
                }
                catch (Exception)
                {
                    MODEL.MEAS.CALC.LeftCoupleProBalNumSectors = x;
                    return;
                }
            }
        }

        /// <summary>
        /// VMRightCoupleNumSectors
        /// </summary>
        public int VMRightCoupleNumSectors
        {
            get
            {
                return MODEL.MEAS.CALC.RightCoupleProBalNumSectors;
            }
            set
            {
                // Right-couple sector count, validated to the same 3.._degreesPerRev range with
                // the prior value restored on failure.
                int x = MODEL.MEAS.CALC.RightCoupleProBalNumSectors;
                try
                {
                    ValidateIsNotNull(value, "Number of sectors is required");
                    ValidateWithinRange(value, 3, _degreesPerRev, "Number of sectors must be 3-360.");
                    MODEL.MEAS.CALC.RightCoupleProBalNumSectors = value;
                    logger.Info("Right Couple Number of sectors set.");
                }
                catch (Exception)
                {
                    MODEL.MEAS.CALC.RightCoupleProBalNumSectors = x;
                    return;
                }
            }
        }
        /// <summary>
        /// VMStaticBalanceNumSectors
        /// </summary>
        public int VMStaticBalanceNumSectors
        {
            get
            {
                return MODEL.MEAS.CALC.StaticUnbalanceProBalNumSectors;
            }
            set
            {
                // The static-balance count is stored in StaticUnbalanceProBalNumSectors, the same
                // model field the other static-unbalance ProBal settings use.
                int x = MODEL.MEAS.CALC.StaticUnbalanceProBalNumSectors;
                try
                {
                    ValidateIsNotNull(value, "Number of sectors is required");
                    ValidateWithinRange(value, 3, _degreesPerRev, "Number of sectors must be 3-360.");
                    MODEL.MEAS.CALC.StaticUnbalanceProBalNumSectors = value;
                    logger.Info("Static Balance Number of sectors set.");
                }
                catch (Exception)
                {
                    MODEL.MEAS.CALC.StaticUnbalanceProBalNumSectors = x;
                    return;
                }
            }
        }

        public int VMVFDOutputLevel
        {
            // Drive output as a whole-number percentage, accepted only in the range 0 to 100.
            get { return MODEL.VFD.VFDOutputPercent; }
            set
            {
                int x = MODEL.VFD.VFDOutputPercent;
                try
                {
                    ValidateIsNotNull(value, "Input value can not e empty");
                    ValidateWithinRange(value, 0, 100, "VFD % must be 0-100%");

                    // Equal values skip the write, the hardware command and the notification, so
                    // setting the same percent twice sends nothing to the drive.
                    if (value != MODEL.VFD.VFDOutputPercent)
                    {
                        MODEL.VFD.VFDOutputPercent = value;
                        logger.Debug("Setting VFD Output Percent = {0}", value);
                        // Only the third argument, the percent, is filled in.
                        // VMSetDefaultVFDSettings fills the first two with MotorRunning and
                        // MotorForward, and here they are left null. The model field is written
                        // before this call, so the restore in the catch covers a command that
                        // throws.
                        MODEL.ModelCommandDAQSetVFDOutputs(null, null, value);
                        NotifyPropertyChanged(() => VMVFDOutputLevel);
                    }
                }
                catch (Exception)
                {
                    // If validation or the drive command throws, the previous percent is put back
                    // and the exception is swallowed; in that case no notification is raised.
                    MODEL.VFD.VFDOutputPercent = x;
                }
            }
        }

        public int MaxVFDOutputPartRPM
        {
            // Upper RPM figure for the drive's output, kept only in the model. This setter sends
            // nothing to the hardware.
            get { return MODEL.VFD.MaxVFDOutputRPM; }
            set
            {
                int x = MODEL.VFD.MaxVFDOutputRPM;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    // Only positivity is checked here; zero and negative entries leave the old
                    // value in place through the catch.
                    ValidateIsPositive(value, "output RPM value must be positive");
                    if (value != MODEL.VFD.MaxVFDOutputRPM)
                    {
                        MODEL.VFD.MaxVFDOutputRPM = value;
                        NotifyPropertyChanged(() => MaxVFDOutputPartRPM);
                    }
                }
                catch (Exception)
                {
                    MODEL.VFD.MaxVFDOutputRPM = x;
                }
            }
        }
        public void VMSetDefaultVFDSettings()
        {
            // Resets the VFD user settings in the model before anything is sent, so the command
            // below reads the default running, direction and percent values.
            MODEL.VFD.SetDefaultUserSettings();
            try
            {
                // The drive gets the defaults too, so it stops as the screen shows.
                MODEL.ModelCommandDAQSetVFDOutputs(MODEL.VFD.MotorRunning, MODEL.VFD.MotorForward, MODEL.VFD.VFDOutputPercent);
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException is caught and logged, so settings are still saved
                // after a failed command. Any other exception type propagates and skips
                // SaveSettings.
                logger.Error(ex.Message);
            }
            App.Current.SaveSettings();
        }
        public void VMSaveVFDSettings()
        {
            // Persists whatever settings the application currently holds. Nothing is validated or
            // sent to the hardware here.
            App.Current.SaveSettings();
        }

        /// <summary>
        /// VMCanZeroPartAngle
        /// </summary>
        public bool VMCanZeroPartAngle
        {
            get
            {
                // Zeroing the part angle needs a measurement to exist and the controls to be
                // usable, meaning no E-stop and an initialized DAQ.
                return VMHaveMeasured && VMUserControlsEnabled;
            }
        }

        /// <summary>
        /// VMEStopActive
        /// </summary>
        public bool VMEStopActive
        {
            get
            {
                // Live E-stop state from the switch model. It feeds VMUserControlsEnabled,
                // VMCanZeroPartAngle and VMBalancerState.
                return MODEL.SWITCH.EStopActive;
            }
        }


        /// <summary>
        /// VMDAQHardwareInitialized
        /// </summary>
        public bool VMDAQHardwareInitialized
        {
            get
            {
                // Read from DaqStatus on every access; these flags raise no notification of their
                // own in this file.
                return DaqStatus.IsInitialized;
            }
        }


        /// <summary>
        /// VMDAQHardwareNotInitialized returns the inverse of VMDAQHardwareInitialized. It is provided as a separate
        /// flag to simplify Xaml code.
        /// </summary>
        public bool VMDAQHardwareNotInitialized
        {
            get
            {
                return !DaqStatus.IsInitialized;
            }
        }


        /// <summary>
        /// VMUserControlsEnabled:
        /// <para/>
        /// VMUserControlsEnabled flag controls wheter or not the user is allowed to interact with the GUI directly (a
        /// startup delay).
        /// </summary>
        public bool VMUserControlsEnabled
        {
            get
            {
                // Both conditions are needed: with the E-stop released but the DAQ not
                // initialized, the result is still false, and an E-stop disables the controls even
                // after the hardware is ready.
                return !VMEStopActive && VMDAQHardwareInitialized;
            }
        }


        /// <summary>
        /// VMCalibrated
        /// </summary>
        public bool VMCalibrated
        {
            get
            {
                // Calibration state comes from the sensor model and drives the
                // CALIBRATED/UNCALIBRATED choice in VMBalancerState.
                return MODEL.SENS.SensorsCalibrated;
            }
        }
        #region VFD button flags
        /// <summary>
        /// VMVFDDAQControl
        /// </summary>
        public bool VMVFDDAQControl
        {
            get
            {
                // The manual flag below is the negation of this one, so exactly one of the two VFD
                // flags is true at a time.
                return MODEL.SWITCH.MotorUnderDAQControl;
            }
        }

        /// <summary>
        /// VMVFDManualControl
        /// </summary>
        public bool VMVFDManualControl
        {
            get
            {
                return !MODEL.SWITCH.MotorUnderDAQControl;
            }
        }
        #endregion VFD button flags

        /// <summary>
        /// VMBalancerState
        /// </summary>
        public ViewModel.BalancerState VMBalancerState
        {
            get
            {
                // E-stop is checked first, so it wins over calibration. An active E-stop on a
                // calibrated machine yields ESTOP, and only with no E-stop does calibration choose
                // between CALIBRATED and UNCALIBRATED.
                if (VMEStopActive)
                {
                    return Balancer.ViewModel.BalancerState.ESTOP;
                }
                else if (VMCalibrated)
                {
                    return Balancer.ViewModel.BalancerState.CALIBRATED;
                }
                else
                {
                    return Balancer.ViewModel.BalancerState.UNCALIBRATED;
                }
            }
        }

        #region GPIO Binding

        /// <summary>
        /// VMInput1Active
        /// </summary>
        public bool VMInput1Active
        {
            get
            {
                // GPIO properties are read-only snapshots of MODEL.GPIO, read on each access with
                // no caching or notification here.
                return MODEL.GPIO.Input1;
            }
        }

        /// <summary>
        /// VMInput2Active
        /// </summary>
        public bool VMInput2Active
        {
            get
            {
                return MODEL.GPIO.Input2;
            }
        }

        /// <summary>
        /// VMInput3Active
        /// </summary>
        public bool VMInput3Active
        {
            get
            {
                return MODEL.GPIO.Input3;
            }
        }

        /// <summary>
        /// VMPushButtonActive
        /// </summary>
        public bool VMPushButtonActive
        {
            get
            {
                // The push button and the DIP switches are exposed the same way as the numbered
                // inputs, one bool each.
                return MODEL.GPIO.PushButton;
            }
        }

        /// <summary>
        /// VMDipSwitch1Active
        /// </summary>
        public bool VMDipSwitch1Active
        {
            get
            {
                return MODEL.GPIO.DipSwitch1;
            }
        }

        /// <summary>
        /// VMDipSwitch2Active
        /// </summary>
        public bool VMDipSwitch2Active
        {
            get
            {
                return MODEL.GPIO.DipSwitch2;
            }
        }

        /// <summary>
        /// VMDipSwitch3Active
        /// </summary>
        public bool VMDipSwitch3Active
        {
            get
            {
                return MODEL.GPIO.DipSwitch3;
            }
        }

        /// <summary>
        /// VMDipSwitch4Active
        /// </summary>
        public bool VMDipSwitch4Active
        {
            get
            {
                return MODEL.GPIO.DipSwitch4;
            }
        }

        /// <summary>
        /// VMOutput1Active
        /// </summary>
        public bool VMOutput1Active
        {
            get
            {
                // Output states are read back from the model. This region has no setters, so
                // outputs cannot be driven through these properties.
                return MODEL.GPIO.Output1;
            }
        }

        /// <summary>
        /// VMOutput2Active
        /// </summary>
        public bool VMOutput2Active
        {
            get
            {
                return MODEL.GPIO.Output2;
            }
        }

        /// <summary>
        /// VMOutput3Active
        /// </summary>
        public bool VMOutput3Active
        {
            get
            {
                return MODEL.GPIO.Output3;
            }
        }

        #endregion GPIO Binding

        #region Controller versions

        /// <summary>
        /// Firmware version parts, as the controller reported them.
        /// </summary>
        public int VMFirmwareMajor
        {
            // Each part is read fresh from MODEL.FW, so these reflect whatever the model holds
            // when the view asks.
            get { return MODEL.FW.Major; }
        }
        public int VMFirmwareMinor
        {
            get { return MODEL.FW.Minor; }
        }
        public int VMFirmwareBuild
        {
            get { return MODEL.FW.Build; }
        }
        public int VMFirmwareVersion
        {
            get { return MODEL.FW.Version; }
        }
        public string VMFirmwareInfo
        {
            get { return MODEL.FW.Info; }
        }
        public string VMFirmwareFeatureSet
        {
            get { return MODEL.FW.FeatureSet; }
        }
        /// <summary>
        /// Major.Minor.Build.Version followed by the info text.
        /// </summary>
        public string VMFirmwareVersionString
        {
            // Joins the four numeric parts with dots, then a space and the Info text, in the order
            // Major, Minor, Build, Version.
            get { return String.Format("{0}.{1}.{2}.{3} {4}", MODEL.FW.Major, MODEL.FW.Minor, MODEL.FW.Build, MODEL.FW.Version, MODEL.FW.Info); }
        }

        /// <summary>
        /// Driver version parts and the controller's CPU ID.
        /// </summary>
        public int VMDriverMajor
        {
            get { return MODEL.DRIVER.Major; }
        }
        public int VMDriverMinor
        {
            get { return MODEL.DRIVER.Minor; }
        }
        public int VMDriverBuild
        {
            get { return MODEL.DRIVER.Build; }
        }
        public int VMDriverVersion
        {
            get { return MODEL.DRIVER.Version; }
        }
        public string VMDriverInfo
        {
            get { return MODEL.DRIVER.Info; }
        }
        public string VMDriverVersionString
        {
            // Built the same way as the firmware string, from MODEL.DRIVER's parts and Info.
            get { return String.Format("{0}.{1}.{2}.{3} {4}", MODEL.DRIVER.Major, MODEL.DRIVER.Minor, MODEL.DRIVER.Build, MODEL.DRIVER.Version, MODEL.DRIVER.Info); }
        }
        public string VMCPUIDString
        {
            // The CPU ID is passed through as the driver model reports it, with no formatting.
            get { return MODEL.DRIVER.CPUID; }
        }

        #endregion Controller versions

        #region TESTChecks

        /// <summary>
        /// VMSetOut1Int
        /// </summary>
        public int VMSetOut1Int
        {
            get
            {
                // Converts the test-output flag to 1 for true and 0 for false, for bindings that
                // need a number instead of a bool.
                return VMTESTSetOut1Input ? 1 : 0;
            }
        }

        /// <summary>
        /// VMSetOut2Int
        /// </summary>
        public int VMSetOut2Int
        {
            get
            {
                return VMTESTSetOut2Input ? 1 : 0;
            }
        }

        /// <summary>
        /// VMSetOut3Int
        /// </summary>
        public int VMSetOut3Int
        {
            get
            {
                return VMTESTSetOut3Input ? 1 : 0;
            }
        }

        #endregion TESTChecks

        #region VM_MEAS_Binding

        /// <summary>
        /// VMMeasurementMode
        /// </summary>
        public MeasurementModes VMMeasurementMode
        {
            get
            {
                // Read-only in this file; the mode is changed elsewhere in the model.
                return MODEL.MEAS.MeasurementMode;
            }
        }

        /// <summary>
        /// VMMeasurementTimeout
        /// </summary>
        public double VMMeasurementTimeout
        {
            get
            {
                return MODEL.MEAS.MeasurementTimeout;
            }
            set
            {
                double x = MODEL.MEAS.MeasurementTimeout;
                try
                {
                    ValidateIsPositive(value, "timeout must be a positive value.");
                    // ValidateIsPositive runs before the equality check, so a zero or negative
                    // timeout is rejected even if it matches the stored value.
                    if (value != MODEL.MEAS.MeasurementTimeout)
                    {
                        MODEL.MEAS.MeasurementTimeout = value;
                        logger.Debug("Setting DAQ Measurement Timeout {0}", value);
                        // The timeout travels in the ninth and last argument, with every other
                        // argument null. The model is written first, so if this command throws,
                        // the catch restores the old timeout.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, null, null, null, null, null, value);
                        NotifyPropertyChanged(() => VMMeasurementTimeout);
                        logger.Info("Measurement Timeout set.");
                    }
                }
                catch (Exception)
                {
                    // Restores the old timeout and swallows the error; no notification is raised
                    // on the failure path.
                    MODEL.MEAS.MeasurementTimeout = x;
                }
            }
        }

        /// <summary>
        /// VMMeasurementMaxRPMThreshold
        /// </summary>
        public int VMMeasurementMaxRPMThreshold
        {
            get
            {
                return MODEL.MEAS.MaxRPMThreshold;
            }
            set
            {
                int x = MODEL.MEAS.MaxRPMThreshold;
                try
                {
                    // Both RPM thresholds are limited to 0-2500 on their own; an entry of 3000
                    // leaves the stored maximum unchanged.
                    ValidateWithinRange(value, 0, 2500, "RPM must be 0-2500");
                    if (value != MODEL.MEAS.MaxRPMThreshold)
                    {
                        MODEL.MEAS.MaxRPMThreshold = value;
                        logger.Debug("Setting DAQ Measurement MaxRPM Threshold {0}", value);
                        // Maximum RPM is the fifth argument of ModelCommandSetDAQConfig.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, null, value, null, null, null, null);
                        NotifyPropertyChanged(() => VMMeasurementMaxRPMThreshold);
                        logger.Info("Maximum RPM set");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.MaxRPMThreshold = x;
                }
            }
        }
        /// <summary>
        /// VMMeasurementMinRPMThreshold
        /// </summary>
        public int VMMeasurementMinRPMThreshold
        {
            get
            {
                return MODEL.MEAS.MinRPMThreshold;
            }
            set
            {
                int x = MODEL.MEAS.MinRPMThreshold;

                try
                {
                    ValidateWithinRange(value, 0, 2500, "RPM must be 0-2500");
                    if (value != MODEL.MEAS.MinRPMThreshold)
                    {
                        MODEL.MEAS.MinRPMThreshold = value;
                        logger.Debug("Setting DAQ Measurement MinRPM Threshold {0}", value);
                        // Minimum RPM goes in the fourth argument, one slot before the maximum.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, value, null, null, null, null, null);
                        NotifyPropertyChanged(() => VMMeasurementMinRPMThreshold);
                        logger.Info("Minimum RPM set");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.MinRPMThreshold = x;
                }
            }
        }

        /// <summary>
        /// VMMeasurementRevolutions
        /// </summary>
        public int VMMeasurementRevolutions
        {
            get
            {
                return MODEL.MEAS.MeasurementRevs;
            }
            set
            {
                int x = MODEL.MEAS.MeasurementRevs;
                try
                {
                    // Accepts 2 to 50 revolutions. The same check applies when
                    // VMMeasurementQuality writes through this property.
                    ValidateWithinRange(value, 2, 50, "Measurement Revolutions must be between 2 and 50");
                    if (value != MODEL.MEAS.MeasurementRevs)
                    {
                        MODEL.MEAS.MeasurementRevs = value;
                        logger.Debug("Setting DAQ Measurement Revolutions {0}", value);
                        // Revolution count is the sixth argument to the DAQ config command.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, null, null, value, null, null, null);
                        NotifyPropertyChanged(() => VMMeasurementRevolutions);
                        // Quality is derived from the revolution count, so it is announced
                        // together with it.
                        NotifyPropertyChanged(() => VMMeasurementQuality);
                        logger.Info("Measurement revolutions set.");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.MeasurementRevs = x;
                }
            }
        }

        /// <summary>
        /// VMMeasurementQuality
        /// </summary>
        public MeasurementQuality VMMeasurementQuality
        {
            get
            {
                // Maps the revolution count back onto the quality enum by comparing with each
                // member's integer value. A count equal to (int)MeasurementQuality.Normal returns
                // Normal.
                switch (MODEL.MEAS.MeasurementRevs)
                {
                    case (int)MeasurementQuality.Fast: return MeasurementQuality.Fast;
                    case (int)MeasurementQuality.Normal: return MeasurementQuality.Normal;
                    case (int)MeasurementQuality.HighQuality: return MeasurementQuality.HighQuality;

                    default:
                        logger.Warn("Measurement Revs has a non-standard Quality value: {0}. To correct, set Measurement quality via setup page.", MODEL.MEAS.MeasurementRevs);
                        // Any count that matches no member is logged and returned as the enum's
                        // zero value.
                        return 0;
                }
            }
            set
            {
                // The quality's integer value is treated as a revolution count, so choosing a
                // quality means setting MeasurementRevs to that number.
                if ((int)value != MODEL.MEAS.MeasurementRevs)
                {
                    logger.Debug("Setting DAQ Measurement Quality to {0}({1})", value, (int)value);
                    // Goes through the revolutions setter, so the 2-50 check, the DAQ command and
                    // the restore-on-failure all apply. That setter already announces
                    // VMMeasurementQuality, so the next line raises it a second time.
                    VMMeasurementRevolutions = (int)value;
                    NotifyPropertyChanged(() => VMMeasurementQuality);
                    logger.Info("Measurement Quality set.");
                }
            }
        }

        /// <summary>
        /// VMMeasurementSensors
        /// </summary>
        public SensorSets VMMeasurementSensors
        {
            get
            {
                return MODEL.MEAS.SensorsSelected;
            }
            set
            {
                SensorSets x = MODEL.MEAS.SensorsSelected;
                try
                {
                    // Sending the sensor set only when it differs avoids a redundant DAQ command.
                    // On failure, the catch puts the previous set back in the model.
                    if (value != MODEL.MEAS.SensorsSelected)
                    {
                        MODEL.MEAS.SensorsSelected = value;
                        logger.Debug("Setting DAQ Measurement Sensors {0}", value);
                        // The sensor pair goes in the seventh argument of ModelCommandSetDAQConfig.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, null, null, null, value, null, null);
                        NotifyPropertyChanged(() => VMMeasurementSensors);
                        logger.Info("Measurement sensors set.");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.SensorsSelected = x;
                }
            }
        }

        /// <summary>
        /// VMMeasurementIndexSamplesPerRev
        /// </summary>
        public int VMMeasurementIndexSamplesPerRev
        {
            get
            {
                return MODEL.MEAS.IndexSamplesPerRev;
            }
            set
            {
                int x = MODEL.MEAS.IndexSamplesPerRev;
                try
                {
                    // Zero or negative sample counts are rejected and the previous count is kept.
                    ValidateIsPositive(value, "Index samples per revolution must be a positive value.");
                    if (value != MODEL.MEAS.IndexSamplesPerRev)
                    {
                        MODEL.MEAS.IndexSamplesPerRev = value;
                        logger.Debug("Setting DAQ Measurement Index Samples Per Rev {0}", value);
                        // The samples per revolution go in the eighth argument.
                        MODEL.ModelCommandSetDAQConfig(null, null, null, null, null, null, null, value, null);
                        NotifyPropertyChanged(() => VMMeasurementIndexSamplesPerRev);
                        logger.Info("Measurement index samples per revolution set.");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.IndexSamplesPerRev = x;
                }
            }
        }

        /// <summary>
        /// The RPM the sensors were calibrated at.
        /// </summary>
        public double VMCalibrationRPM
        {
            get
            {
                return MODEL.MEAS.CalibrationRpm;
            }
            set
            {
                // No validation, no equality check and no hardware command: the value goes
                // straight into the model and is always announced.
                MODEL.MEAS.CalibrationRpm = value;
                NotifyPropertyChanged(() => VMCalibrationRPM);
            }
        }

        /// <summary>
        /// The last single reading of each sensor.
        /// </summary>
        public int VMS1SingleSampleValue
        {
            // Latest single-sample reading for each sensor, passed through from the measurement
            // model.
            get { return MODEL.MEAS.SingleSampleS1; }
        }
        public int VMS2SingleSampleValue
        {
            get { return MODEL.MEAS.SingleSampleS2; }
        }
        public int VMS3SingleSampleValue
        {
            get { return MODEL.MEAS.SingleSampleS3; }
        }

        /// <summary>
        /// Average, lowest and highest RPM of the last measurement; 0 before the first one.
        /// </summary>
        public double VMLastMeasurementAvgRPM
        {
            // MData is null until a measurement exists, so each RPM figure reads 0 instead of
            // throwing.
            get { return MODEL.MEAS.MData == null ? 0 : MODEL.MEAS.MData.AverageRPM; }
        }
        public int VMLastMeasurementMinRPM
        {
            get { return MODEL.MEAS.MData == null ? 0 : MODEL.MEAS.MData.MinRPM; }
        }
        public int VMLastMeasurementMaxRPM
        {
            get { return MODEL.MEAS.MData == null ? 0 : MODEL.MEAS.MData.MaxRPM; }
        }

        #endregion VM_MEAS_Binding
    }
}
