/*
 * Maps rotor geometry, hole-pattern arcs, material density and encoder settings between the
 * balancing model and view-bindable properties. Angles are held in radians in MODEL.MEAS.BalCalc
 * and shown in degrees; lengths are held in model units and converted to and from the current
 * length view unit through ViewModel.ViewUnits. Setters validate the incoming view value, write it
 * to the model, and write the saved model value back if any step throws. The hole-pattern recalc
 * methods split a first-to-last hole span into at most two arcs that never cross zero, store them
 * in backing fields, and raise change notifications so bound views re-read them through the
 * read-only arc properties.
 */
using System;
using System.Text;
using PhysicsUnits;

namespace Balancer
{
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, System.IDisposable
    {
        /// <summary>
        /// Splits the left plane's hole pattern, from first to last hole angle, into two
        /// non-wrapping degree arcs. Part 1 always starts at the first hole. Part 2 is the empty
        /// arc 0..0 unless the span passes through zero. The four backing fields are all assigned
        /// before any notification is raised, so a view reacting to the first notification already
        /// reads the full new set.
        /// </summary>
        void VMRecalcLeftPlaneHolePatternArc()
        {
            // The model stores the pattern angles in radians; the arc fields are in degrees, like
            // every other angle this class exposes.
            double start = RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternFirstHoleAngle);
            double end = RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternLastHoleAngle);
            // Equal angles take this branch and give a zero-length Part 1 with an empty Part 2.
            if (start <= end)
            {   _vmLeftPlaneHolePatternArcPart1StartAngleDegrees = start;
                _vmLeftPlaneHolePatternArcPart1EndAngleDegrees = end;
                _vmLeftPlaneHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmLeftPlaneHolePatternArcPart2EndAngleDegrees = 0.0;
            }
            else
            {
                // Wrapped case, e.g. first hole at 300 and last at 30 degrees: Part 1 runs from
                // 300 to FullTurnDegrees and Part 2 from 0 to 30, so each arc is drawable with
                // start <= end.
                _vmLeftPlaneHolePatternArcPart1StartAngleDegrees = start;
                _vmLeftPlaneHolePatternArcPart1EndAngleDegrees = FullTurnDegrees;
                _vmLeftPlaneHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmLeftPlaneHolePatternArcPart2EndAngleDegrees = end;
            }
            // Notifications are raised for all four parts in both branches, so a Part 2 that was
            // used before and is now reset to 0..0 is also refreshed.
            NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcPart1StartAngleDegrees);
            NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcPart1EndAngleDegrees);
            NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcPart2StartAngleDegrees);
            NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcPart2EndAngleDegrees);
        }

        /// <summary>
        /// Same split as the left-plane method, applied to the right plane's first and last hole
        /// angles and to its own four backing fields. Example: 350 to 10 degrees becomes
        /// 350..FullTurnDegrees plus 0..10.
        /// </summary>
        void VMRecalcRightPlaneHolePatternArc()
        {
            double start = RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneAutoPatternFirstHoleAngle);
            double end = RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneAutoPatternLastHoleAngle);
            // When start <= end the whole pattern fits in Part 1 and Part 2 collapses to 0..0.
            if (start <= end)
            {
                _vmRightPlaneHolePatternArcPart1StartAngleDegrees = start;
                _vmRightPlaneHolePatternArcPart1EndAngleDegrees = end;
                _vmRightPlaneHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmRightPlaneHolePatternArcPart2EndAngleDegrees = 0.0;
            }
            else
            {
                // Start is past end, so the pattern crosses zero and is drawn as two pieces that
                // meet at the full-turn point and at zero.
                _vmRightPlaneHolePatternArcPart1StartAngleDegrees = start;
                _vmRightPlaneHolePatternArcPart1EndAngleDegrees = FullTurnDegrees;
                _vmRightPlaneHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmRightPlaneHolePatternArcPart2EndAngleDegrees = end;
            }
            NotifyPropertyChanged(() => VMRightPlaneHolePatternArcPart1StartAngleDegrees);
            NotifyPropertyChanged(() => VMRightPlaneHolePatternArcPart1EndAngleDegrees);
            NotifyPropertyChanged(() => VMRightPlaneHolePatternArcPart2StartAngleDegrees);
            NotifyPropertyChanged(() => VMRightPlaneHolePatternArcPart2EndAngleDegrees);
        }

        /// <summary>
        /// Same two-arc split for the static-balance pattern. Only these four fields and their
        /// notifications change; the left and right plane arcs are untouched.
        /// </summary>
        void VMRecalcStaticBalanceHolePatternArc()
        {
            double start = RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternFirstHoleAngle);
            double end = RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceAutoPatternLastHoleAngle);
            // Non-wrapping pattern: Part 1 covers it exactly and Part 2 is left empty.
            if (start <= end)
            {
                _vmStaticBalanceHolePatternArcPart1StartAngleDegrees = start;
                _vmStaticBalanceHolePatternArcPart1EndAngleDegrees = end;
                _vmStaticBalanceHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmStaticBalanceHolePatternArcPart2EndAngleDegrees = 0.0;
            }
            else
            {
                // Wrapping pattern: Part 1 ends at FullTurnDegrees and Part 2 restarts at zero.
                _vmStaticBalanceHolePatternArcPart1StartAngleDegrees = start;
                _vmStaticBalanceHolePatternArcPart1EndAngleDegrees = FullTurnDegrees;
                _vmStaticBalanceHolePatternArcPart2StartAngleDegrees = 0.0;
                _vmStaticBalanceHolePatternArcPart2EndAngleDegrees = end;
            }
            NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcPart1StartAngleDegrees);
            NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcPart1EndAngleDegrees);
            NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcPart2StartAngleDegrees);
            NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcPart2EndAngleDegrees);
        }
        #region Values to ViewModel

        #region Rotor Region
        /// <summary>
        /// Degree view of the left plane rotor start angle. The getter converts the model's radians
        /// on every read, so it reflects model changes even when no notification is raised.
        /// </summary>
        public double VMLeftPlaneRotorStartAngleDegrees
        {
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneRotorStartAngle); }
            set
            {
                // The radian value is captured before validation so the catch can restore it.
                double savedModelValue = MODEL.MEAS.BalCalc.LeftPlaneRotorStartAngle;
                try
                {
                    // Both checks run before the model is touched, and the model assignment is the
                    // last statement in the try.
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    // The degree input is converted back to radians because the model keeps angles
                    // in radians.
                    MODEL.MEAS.BalCalc.LeftPlaneRotorStartAngle = DegreesToRadians(value);
                }
                catch (Exception e)
                {
                    // On any failure the saved radian value is written back and the exception is
                    // swallowed. No notification is raised, so a bound view keeps whatever text it
                    // showed until it next reads the getter.
                    MODEL.MEAS.BalCalc.LeftPlaneRotorStartAngle = savedModelValue;
                }
            }
        }
        /// <summary>
        /// Mirrors the start-angle property for the left plane rotor end angle: read as degrees,
        /// validated on write, restored on failure.
        /// </summary>
        public double VMLeftPlaneRotorEndAngleDegrees
        {
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneRotorEndAngle); }
            set
            {
                double savedModelValue = MODEL.MEAS.BalCalc.LeftPlaneRotorEndAngle;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.LeftPlaneRotorEndAngle = DegreesToRadians(value);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.LeftPlaneRotorEndAngle = savedModelValue;
                }
            }
        }

        /// <summary>
        /// The rotor Part 1 and Part 2 angles return their backing fields directly in degrees, with
        /// no conversion and no setter. The view sees whatever was last stored in those fields.
        /// </summary>
        public double VMLeftPlaneRotorPart1StartAngleDegrees
        {
            get { return _vmLeftPlaneRotorPart1StartAngleDegrees; }
        }

        public double VMLeftPlaneRotorPart1EndAngleDegrees
        {   get { return _vmLeftPlaneRotorPart1EndAngleDegrees; }
        }

        public double VMLeftPlaneRotorPart2StartAngleDegrees
        {
            get { return _vmLeftPlaneRotorPart2StartAngleDegrees; }
        }

        public double VMLeftPlaneRotorPart2EndAngleDegrees
        {
            get { return _vmLeftPlaneRotorPart2EndAngleDegrees; }
        }

        /// <summary>
        /// Read-only outputs of VMRecalcLeftPlaneHolePatternArc. Their values change only when that
        /// method runs and raises notifications for them.
        /// </summary>
        public double VMLeftPlaneHolePatternArcPart1StartAngleDegrees
        {
            get { return _vmLeftPlaneHolePatternArcPart1StartAngleDegrees; }
        }

        public double VMLeftPlaneHolePatternArcPart1EndAngleDegrees
        {
            get { return _vmLeftPlaneHolePatternArcPart1EndAngleDegrees; }
        }

        public double VMLeftPlaneHolePatternArcPart2StartAngleDegrees
        {
            get { return _vmLeftPlaneHolePatternArcPart2StartAngleDegrees; }
        }

        public double VMLeftPlaneHolePatternArcPart2EndAngleDegrees
        {
            get { return _vmLeftPlaneHolePatternArcPart2EndAngleDegrees; }
        }

        //Right plane rotor angle properties
        public double VMRightPlaneRotorStartAngleDegrees
        {
            // Right plane rotor start angle, using the same degree/radian round trip and
            // restore-on-failure pattern as the left plane.
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneRotorStartAngle); }
            set
            {
                // Saved in radians so the catch can reset the model exactly.
                double savedModelValue = MODEL.MEAS.BalCalc.RightPlaneRotorStartAngle;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightPlaneRotorStartAngle = DegreesToRadians(value);
                }
                catch(Exception e)
                {
                    MODEL.MEAS.BalCalc.RightPlaneRotorStartAngle = savedModelValue;
                }
            }
        }
        /// <summary>
        /// Right plane rotor end angle. A rejected value leaves the model's previous radian value
        /// in place.
        /// </summary>
        public double VMRightPlaneRotorEndAngleDegrees
        {
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneRotorEndAngle); }
            set
            {
                double savedModelValue = MODEL.MEAS.BalCalc.RightPlaneRotorEndAngle;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightPlaneRotorEndAngle = DegreesToRadians(value);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.RightPlaneRotorEndAngle = savedModelValue;
                }
            }
        }

        /// <summary>
        /// Right plane rotor arc parts are exposed as stored, in degrees, for drawing.
        /// </summary>
        public double VMRightPlaneRotorPart1StartAngleDegrees
        {
            get { return _vmRightPlaneRotorPart1StartAngleDegrees; }
        }

        public double VMRightPlaneRotorPart1EndAngleDegrees
        {
            get { return _vmRightPlaneRotorPart1EndAngleDegrees; }
        }

        public double VMRightPlaneRotorPart2StartAngleDegrees
        {
            get { return _vmRightPlaneRotorPart2StartAngleDegrees; }
        }

        public double VMRightPlaneRotorPart2EndAngleDegrees
        {
            get { return _vmRightPlaneRotorPart2EndAngleDegrees; }
        }

        //Static plane rotor angle properties
        public double VMStaticBalanceRotorStartAngleDegrees
        {
            // Static-balance rotor start angle, converted from model radians on each read.
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceRotorStartAngle); }
            set
            {
                // Captured first so validation failures or a failing model write fall back to it.
                double savedModelValue = MODEL.MEAS.BalCalc.StaticBalanceRotorStartAngle;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceRotorStartAngle = DegreesToRadians(value);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.StaticBalanceRotorStartAngle = savedModelValue;
                }
            }
        }
        public double VMStaticBalanceRotorEndAngleDegrees
        {
            // Static-balance rotor end angle, using the same validate, convert, write and restore
            // sequence as the other angle setters.
            get { return RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceRotorEndAngle); }
            set
            {
                double savedModelValue = MODEL.MEAS.BalCalc.StaticBalanceRotorEndAngle;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceRotorEndAngle = DegreesToRadians(value);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.StaticBalanceRotorEndAngle = savedModelValue;
                }
            }
        }


        /// <summary>
        /// Static-balance rotor arc parts, read straight from their degree backing fields.
        /// </summary>
        public double VMStaticBalanceRotorPart1StartAngleDegrees
        {
            get { return _vmStaticBalanceRotorPart1StartAngleDegrees; }
        }

        public double VMStaticBalanceRotorPart1EndAngleDegrees
        {
            get { return _vmStaticBalanceRotorPart1EndAngleDegrees; }
        }

        public double VMStaticBalanceRotorPart2StartAngleDegrees
        {
            get { return _vmStaticBalanceRotorPart2StartAngleDegrees; }
        }

        public double VMStaticBalanceRotorPart2EndAngleDegrees
        {
            get { return _vmStaticBalanceRotorPart2EndAngleDegrees; }
        }

        /// <summary>
        /// Outputs of VMRecalcRightPlaneHolePatternArc. Part 2 is 0..0 whenever the right plane
        /// pattern does not wrap past zero.
        /// </summary>
        public double VMRightPlaneHolePatternArcPart1StartAngleDegrees
        {
            get { return _vmRightPlaneHolePatternArcPart1StartAngleDegrees; }
        }

        public double VMRightPlaneHolePatternArcPart1EndAngleDegrees
        {
            get { return _vmRightPlaneHolePatternArcPart1EndAngleDegrees; }
        }

        public double VMRightPlaneHolePatternArcPart2StartAngleDegrees
        {
            get { return _vmRightPlaneHolePatternArcPart2StartAngleDegrees; }
        }

        public double VMRightPlaneHolePatternArcPart2EndAngleDegrees
        {
            get { return _vmRightPlaneHolePatternArcPart2EndAngleDegrees; }
        }

        /// <summary>
        /// Outputs of VMRecalcStaticBalanceHolePatternArc, in degrees with start &lt;= end in each
        /// part.
        /// </summary>
        public double VMStaticBalanceHolePatternArcPart1StartAngleDegrees
        {
            get { return _vmStaticBalanceHolePatternArcPart1StartAngleDegrees; }
        }

        public double VMStaticBalanceHolePatternArcPart1EndAngleDegrees
        {
            get { return _vmStaticBalanceHolePatternArcPart1EndAngleDegrees; }
        }

        public double VMStaticBalanceHolePatternArcPart2StartAngleDegrees
        {
            get { return _vmStaticBalanceHolePatternArcPart2StartAngleDegrees; }
        }

        public double VMStaticBalanceHolePatternArcPart2EndAngleDegrees
        {
            get { return _vmStaticBalanceHolePatternArcPart2EndAngleDegrees; }
        }

        //Physical Radii in view units
        public double VMLeftPlaneRotorPhysicalRadius
        {
            get
            {
                // Converts the model-unit radius into the current length view unit on every read,
                // so a change of view unit shows on the next read.
                return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneRotorPhysicalRadius.ModelUnitsValue, units.LengthViewUnit);
            }
            set
            {
                // Only the model-unit number is saved; the catch writes it back into the Length
                // the model holds at that time.
                double orginal = MODEL.MEAS.BalCalc.LeftPlaneRotorPhysicalRadius.ModelUnitsValue;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    // The positivity check runs on the raw view value; the minimum check below
                    // runs after conversion to model units.
                    ValidateIsPositive(value, "Rotor Physical Radius must be positive");
                    Length valueL = new Length();
                    // Converts the entered view value into model units so it can be compared
                    // against the fixed model-unit minimum.
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalradius = new Length();
                    minimumRotorphysicalradius.ModelUnitsValue = 0.001;
                    // The minimum is 0.001 in model units whatever the view unit is. A value that
                    // is positive in view units but converts to less than 0.001 passes the first
                    // check and is rejected here. The message shows the minimum converted into the
                    // current view unit.
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Radius must be >= "+
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalradius.ModelUnitsValue,units.LengthViewUnit,2));
                    Length correctedValue= new Length();
                    // The stored Length is rebuilt from value with the same conversion, so it
                    // carries the same model-unit number that passed the check.
                    correctedValue.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    MODEL.MEAS.BalCalc.LeftPlaneRotorPhysicalRadius = correctedValue;
                    // Notifying after the model write makes bound views re-read the getter, which
                    // converts the stored value back into view units.
                    NotifyPropertyChanged(() => VMLeftPlaneRotorPhysicalRadius);
                }
                catch (Exception e)
                {
                    // Any validation or conversion exception lands here: the previous model-unit
                    // value is restored and the error is not rethrown.
                    MODEL.MEAS.BalCalc.LeftPlaneRotorPhysicalRadius.ModelUnitsValue = orginal;
                }
            }
        }
        /// <summary>
        /// Right plane radius, following the same view-to-model conversion, positivity check, 0.001
        /// model-unit minimum and notification as the left plane.
        /// </summary>
        public double VMRightPlaneRotorPhysicalRadius
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneRotorPhysicalRadius.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                double orginal = MODEL.MEAS.BalCalc.RightPlaneRotorPhysicalRadius.ModelUnitsValue;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsPositive(value, "Rotor Physical Radius must be positive");
                    Length valueL = new Length();
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalradius = new Length();
                    minimumRotorphysicalradius.ModelUnitsValue = 0.001;
                    // Compared in model units, so the accepted range is the same whichever length
                    // view unit is selected.
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Radius must be >= " +
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalradius.ModelUnitsValue, units.LengthViewUnit, 2));
                    Length correctedValue = new Length();
                    correctedValue.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    MODEL.MEAS.BalCalc.RightPlaneRotorPhysicalRadius = correctedValue;
                    NotifyPropertyChanged(() => VMRightPlaneRotorPhysicalRadius);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.RightPlaneRotorPhysicalRadius.ModelUnitsValue = orginal;
                }
            }
        }

        /// <summary>
        /// Static-balance radius, with the same checks as the other radii. Here the already
        /// converted valueL object itself is stored in the model.
        /// </summary>
        public double VMStaticBalanceRotorPhysicalRadius
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceRotorPhysicalRadius.ModelUnitsValue, units.LengthViewUnit); }
            set
            {   double orginal = MODEL.MEAS.BalCalc.StaticBalanceRotorPhysicalRadius.ModelUnitsValue;
                try
                {   ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsPositive(value, "Rotor Physical Radius must be positive");
                    Length valueL = new Length();
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalradius = new Length();
                    minimumRotorphysicalradius.ModelUnitsValue = 0.001;
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Radius must be >= " +
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalradius.ModelUnitsValue, units.LengthViewUnit, 2));
                    // valueL already holds the converted model-unit value that passed the minimum
                    // check.
                    MODEL.MEAS.BalCalc.StaticBalanceRotorPhysicalRadius = valueL;
                    NotifyPropertyChanged(() => VMStaticBalanceRotorPhysicalRadius);
                }
                catch (Exception e)
                {   MODEL.MEAS.BalCalc.StaticBalanceRotorPhysicalRadius.ModelUnitsValue = orginal;
                }
            }
        }

        /// <summary>
        /// Left plane rotor thickness in view units. It is validated like the radii: positive in
        /// view units, then at least 0.001 in model units.
        /// </summary>
        public double VMLeftPlaneRotorThickness
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneRotorThickness.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                // The model-unit thickness is saved so a rejected entry can be undone in the
                // catch.
                double orginal = MODEL.MEAS.BalCalc.LeftPlaneRotorThickness.ModelUnitsValue;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsPositive(value, "Rotor Physical thickness must be positive");
                    Length valueL = new Length();
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalthickness = new Length();
                    minimumRotorphysicalthickness.ModelUnitsValue = 0.001;
                    // For example, a thickness that converts to 0.0005 model units fails this
                    // check, and the model keeps its saved value.
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Thickness must be >= " +
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalthickness.ModelUnitsValue, units.LengthViewUnit, 2));
                    // The model receives the new Length object built from the conversion; the
                    // notification that follows refreshes bound views.
                    MODEL.MEAS.BalCalc.LeftPlaneRotorThickness = valueL;
                    NotifyPropertyChanged(() => VMLeftPlaneRotorThickness);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.LeftPlaneRotorThickness.ModelUnitsValue = orginal;
                }
            }
        }

        /// <summary>
        /// Right plane thickness, using the same conversion, limits and restore-on-failure behavior
        /// as the left plane.
        /// </summary>
        public double VMRightPlaneRotorThickness
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneRotorThickness.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                double orginal = MODEL.MEAS.BalCalc.RightPlaneRotorThickness.ModelUnitsValue;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsPositive(value, "Rotor Physical thickness must be positive");
                    Length valueL = new Length();
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalthickness = new Length();
                    minimumRotorphysicalthickness.ModelUnitsValue = 0.001;
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Thickness must be >= " +
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalthickness.ModelUnitsValue, units.LengthViewUnit, 2));
                    MODEL.MEAS.BalCalc.RightPlaneRotorThickness = valueL;
                    NotifyPropertyChanged(() => VMRightPlaneRotorThickness);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.RightPlaneRotorThickness.ModelUnitsValue = orginal;
                }
            }
        }
        /// <summary>
        /// Static-balance thickness, with the same validation chain and notification as the plane
        /// thicknesses.
        /// </summary>
        public double VMStaticBalanceRotorThickness
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceRotorThickness.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                double orginal = MODEL.MEAS.BalCalc.StaticBalanceRotorThickness.ModelUnitsValue;
                try
                {
                    ValidateIsNotNull(value, "Input value can not be empty");
                    ValidateIsPositive(value, "Rotor Physical thickness must be positive");

                    Length valueL = new Length();
                    valueL.ModelUnitsValue = ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                    Length minimumRotorphysicalthickness = new Length();
                    minimumRotorphysicalthickness.ModelUnitsValue = 0.001;
                    ValidateGreaterThanOrEqualToValue(valueL.ModelUnitsValue, 0.001, "Rotor Thickness must be >= " +
                        ViewModel.ViewUnits.ToString(minimumRotorphysicalthickness.ModelUnitsValue, units.LengthViewUnit, 2));
                    MODEL.MEAS.BalCalc.StaticBalanceRotorThickness = valueL;
                    NotifyPropertyChanged(() => VMStaticBalanceRotorThickness);
                }
                catch (Exception e)
                {
                    MODEL.MEAS.BalCalc.StaticBalanceRotorThickness.ModelUnitsValue = orginal;
                }
            }
        }

        /// <summary>
        /// Single density choice for the whole part. Reading returns the left plane density, and
        /// writing sets all three model densities to the same value.
        /// </summary>
        public Model.MaterialSIDensities VMPartDensity
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneRotorDensity; }
            // Each plane density is written and then notified in turn, so the three per-plane
            // density bindings refresh and stay equal.
            set {   MODEL.MEAS.BalCalc.LeftPlaneRotorDensity = value;
                    NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                    MODEL.MEAS.BalCalc.RightPlaneRotorDensity = value;
                    NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                    MODEL.MEAS.BalCalc.StaticBalanceRotorDensity = value;
                    NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
            }
        }

        /// <summary>
        /// Writing any one plane density writes all three planes and notifies all three properties,
        /// so the densities always change together. The getter reads only the left plane value.
        /// </summary>
        public Model.MaterialSIDensities VMLeftPlaneRotorDensity
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneRotorDensity; }
            set
            {   MODEL.MEAS.BalCalc.LeftPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                MODEL.MEAS.BalCalc.RightPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                MODEL.MEAS.BalCalc.StaticBalanceRotorDensity = value;
                NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
            }
        }
        /// <summary>
        /// Same fan-out as the left plane setter. Whichever plane is edited, all three model
        /// densities end up equal.
        /// </summary>
        public Model.MaterialSIDensities VMRightPlaneRotorDensity
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneRotorDensity; }
            set
            {
                MODEL.MEAS.BalCalc.LeftPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                MODEL.MEAS.BalCalc.RightPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                MODEL.MEAS.BalCalc.StaticBalanceRotorDensity = value;
                NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
            }
        }
        /// <summary>
        /// The static-balance density setter also writes the left and right plane densities,
        /// keeping all three the same.
        /// </summary>
        public Model.MaterialSIDensities VMStaticBalanceRotorDensity
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceRotorDensity; }
            set
            {
                MODEL.MEAS.BalCalc.LeftPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                MODEL.MEAS.BalCalc.RightPlaneRotorDensity = value;
                NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                MODEL.MEAS.BalCalc.StaticBalanceRotorDensity = value;
                NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
            }
        }

        #endregion
        #region Speed
        /// <summary>
        /// Read-only RPM from MODEL.PART. This file raises no notification for it, so its refresh
        /// depends on code elsewhere raising one.
        /// </summary>
        public double VMEncoderRPM
        {
           get { return MODEL.PART.RPM; }
        }

        /// <summary>
        /// Encoder count read from and written to MODEL.ENC with no unit conversion.
        /// </summary>
        public int VMEncoderCount
        {
            get { return MODEL.ENC.EncoderCount; }
            set
            {
                // Saved so the model's count can be put back if the write below throws.
                int savedModelValue = MODEL.ENC.EncoderCount;
                try
                {
                    ValidateIsNotNull(value, "Encoder count can not be null");
                    // No range check is applied here; any value is passed straight to the model.
                    MODEL.ENC.EncoderCount = value;
                }
                catch (Exception e)
                {
                    // Restores the previous count on any exception and swallows it; no
                    // notification is raised either way.
                    MODEL.ENC.EncoderCount = savedModelValue;
                }
            }
        }
        #endregion
        #endregion
    }
}
