/*
 * Bridges drill, slug, view-unit and DAQ settings between the bound view and the MODEL object
 * graph for LegacyViewModel. Four PropertyChanged handlers turn model-side property names into
 * notifications for the VM properties that read them, and each of them does nothing when
 * PropertyName is null. Most editable numeric properties follow the same order: read the old model
 * value, validate the input, convert from view units or degrees into model units or radians,
 * assign a new value to MODEL, then raise their own notification. If anything in that order
 * throws, the catch writes the old value back and swallows the exception, so the view gets no
 * error. The rotor-range methods split a start/end angle pair into one or two degree spans held in
 * backing fields, then notify all four values.
 */
namespace Balancer
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Balancer.ViewModel;
    using PhysicsUnits;
    using Utilities;

    /// <summary>
    /// Provides the actual logic for the balancer interraction
    /// </summary>
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// VM handler for drill changes
        /// </summary>
        /// <param name="sender">the caller object</param>
        /// <param name="e">the params of property changed</param>
        private void DRILLPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // A null PropertyName lands in this empty branch, so such an event refreshes nothing
            // here.
            if (e.PropertyName == null)
            {
            }
            else
            {
                // Each case label matches a MODEL.DRILL property written by the drill setters
                // below (Diameter, BitMaxDepth, DrillHoleClearance, IncludedTipAngle,
                // OperatorMaxDepth) and maps it to the single VM property that reads it.
                switch (e.PropertyName)
                {
                    case "BitMaxDepth":
                        this.NotifyPropertyChanged(() => this.VMDrillBitMaxDepth);
                        break;
                    case "Diameter":
                        this.NotifyPropertyChanged(() => this.VMDrillDiameter);
                        break;
                    case "DrillHoleClearance":
                        this.NotifyPropertyChanged(() => this.VMDrillHoleClearance);
                        break;
                    case "IncludedTipAngle":
                        this.NotifyPropertyChanged(() => this.VMDrillIncludedTipAngle);
                        break;
                    case "OperatorMaxDepth":
                        this.NotifyPropertyChanged(() => this.VMDrillOperatorMaxDepth);
                        break;
                    default:
                        // Only logs. No notification is raised, so a new drill property reaches
                        // the view only once it has its own case above.
                        LegacyViewModel.logger.Warn("UNHANDLED VM Drill {0} event.", e.PropertyName);
                        break;
                }
            }
        }

        /// <summary>
        /// VM handler for slug changes
        /// </summary>
        /// <param name="sender">the caller object</param>
        /// <param name="e">the params of property changed</param>
        private void SLUGPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // As in the drill handler, a null name raises nothing.
            if (e.PropertyName == null)
            {
            }
            else
            {
                // These labels carry the Slug prefix of the MODEL.SLUG property names, unlike the
                // bare names the drill handler matches.
                switch (e.PropertyName)
                {
                    case "SlugBitMaxDepth":
                        this.NotifyPropertyChanged(() => this.VMSlugBitMaxDepth);
                        break;
                    case "SlugDiameter":
                        // SlugDiameter feeds two VM properties, the enum-valued scaled-inch
                        // selector and VMSlugDiameter, so both are raised again.
                        this.NotifyPropertyChanged(() => this.VMSlugDiameterInScaledINCHES);
                        this.NotifyPropertyChanged(() => this.VMSlugDiameter);
                        break;
                    case "SlugFillType":
                        // Within the code shown, this case is the only place VMHMFillTypes is
                        // notified, because its own setter raises nothing.
                        this.NotifyPropertyChanged(() => this.VMHMFillTypes);
                        break;
                    case "SlugIncludedTipAngle":
                        this.NotifyPropertyChanged(() => this.VMSlugIncludedTipAngle);
                        break;
                    case "SlugOperatorMaxDepth":
                        this.NotifyPropertyChanged(() => this.VMSlugOperatorMaxDepth);
                        break;
                    default:
                        // Unknown slug names are logged as warnings and otherwise dropped, the
                        // same way the drill handler treats them.
                        LegacyViewModel.logger.Warn("UNHANDLED VM Slug {0} event.", e.PropertyName);
                        break;
                }
            }
        }

        /// <summary>
        /// VM handler for view unit changes
        /// </summary>
        /// <param name="sender">the caller object</param>
        /// <param name="e">the params of property changed</param>
        private void ViewUnitsPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // A null name is ignored here too.
            if (e.PropertyName == null)
            {
            }
            else
            {
                // Unlike the drill and slug handlers, the default case at the end is silent, so
                // unrecognised unit names are not logged.
                switch (e.PropertyName)
                {
                    case "LengthViewUnit":
                        LegacyViewModel.logger.Debug("ViewModel received VMLengthViewUnits event");

                        // view "model" data length is owned by View Measurements Tab
                        if (this.MODEL.MEAS.MData == null)
                        {
                            // These six moment-vector values are raised again under both the
                            // length and the mass case. The block is skipped whenever MData is
                            // non-null.
                            this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorUnits);
                            this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorUnits);
                            this.NotifyPropertyChanged(() => this.VMLeftPlaneMomentVectorString);
                            this.NotifyPropertyChanged(() => this.VMRightPlaneMomentVectorString);
                            this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorMagnitudeString);
                            this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorMagnitudeString);
                        }

                        // Radii, plane offsets, scale positions and the scale magnitude are raised
                        // so their bindings read them again after the length unit changes.
                        // VMLengthViewUnits itself is raised last, after the values that depend on
                        // it.
                        this.NotifyPropertyChanged(() => this.VMStaticUnbalanceCorrectionRadius);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneCorrectionRadius);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneCorrectionRadius);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneOffsetFromLeftSensor);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneOffsetFromRightSensor);
                        this.NotifyPropertyChanged(() => this.VMLeftSensorScalePosition);
                        this.NotifyPropertyChanged(() => this.VMRightSensorScalePosition);
                        this.NotifyPropertyChanged(() => this.VMPlaneLocationsScaleMagnitude);
                        this.NotifyPropertyChanged(() => this.VMLengthViewUnits);
                        break;
                    case "MassViewUnit":
                        LegacyViewModel.logger.Debug("ViewModel received VMMassViewUnits event");

                        // view "model" data length is owned by View Measurements Tab
                        if (this.MODEL.MEAS.MData == null)
                        {
                            this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorUnits);
                            this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorUnits);
                            this.NotifyPropertyChanged(() => this.VMLeftPlaneMomentVectorString);
                            this.NotifyPropertyChanged(() => this.VMRightPlaneMomentVectorString);
                            this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorMagnitudeString);
                            this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorMagnitudeString);
                        }

                        // Known masses and the point-mass strings for both planes and every hole
                        // pattern (one hole, two holes, auto pattern, UB rotate) are raised again.
                        // VMMassViewUnits comes last.
                        this.NotifyPropertyChanged(() => this.VMLeftKnownMass);
                        this.NotifyPropertyChanged(() => this.VMRightKnownMass);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                        this.NotifyPropertyChanged(() => this.VMMassViewUnits);
                        break;
                    case "ForceViewUnit":
                        LegacyViewModel.logger.Debug("ViewModel received VMForceViewUnits event");
                        // A force unit change refreshes only the force unit property itself.
                        this.NotifyPropertyChanged(() => this.VMForceViewUnits);
                        break;
                    case "AngleViewUnit":
                        LegacyViewModel.logger.Debug("ViewModel received VMAngleViewUnits event");
                        // An angle unit change likewise refreshes only VMAngleViewUnits.
                        this.NotifyPropertyChanged(() => this.VMAngleViewUnits);
                        break;
                    case "MomentDisplay":
                        // MomentDisplay changes no unit. It raises the unbalance prediction
                        // strings and the sensor moment magnitudes again, in both number and
                        // string form.
                        this.NotifyPropertyChanged(() => this.VMLeftPlaneUBPredictionMagnitudeString);
                        this.NotifyPropertyChanged(() => this.VMRightPlaneUBPredictionMagnitudeString);
                        this.NotifyPropertyChanged(() => this.VMStaticBalanceUBPredictionMagnitudeString);
                        this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorMagnitude);
                        this.NotifyPropertyChanged(() => this.VMLeftSensorMomentVectorMagnitudeString);
                        this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorMagnitude);
                        this.NotifyPropertyChanged(() => this.VMRightSensorMomentVectorMagnitudeString);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The VM handler for DAQ changes
        /// </summary>
        /// <param name="sender">the caller object</param>
        /// <param name="e">the params of property changed</param>
        private void DaqStatusPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null)
            {
            }
            else
            {
                switch (e.PropertyName)
                {
                    case "IsPolling":
                        // IsPolling is passed on as VMTESTDAQPolling.
                        this.NotifyPropertyChanged(() => this.VMTESTDAQPolling);
                        break;
                    case "IsInitialized":
                        // IsInitialized raises three properties together: the initialized flag,
                        // the not-initialized flag and VMUserControlsEnabled, so all three
                        // bindings update in one pass.
                        this.NotifyPropertyChanged(() => this.VMDAQHardwareInitialized);
                        this.NotifyPropertyChanged(() => this.VMDAQHardwareNotInitialized);
                        this.NotifyPropertyChanged(() => this.VMUserControlsEnabled);
                        break;
                    default:
                        // Other DAQ status names are dropped without logging.
                        break;
                }
            }
        }

        #region Drill Data
        /// <summary>
        /// Gets or sets drill diameter as a double in ViewUnits
        /// </summary>
        public double VMDrillDiameter
        {
            get
            {
                // The model value is converted to the current LengthViewUnit on every read, so the
                // same stored diameter shows differently after a unit change.
                double diameter = ViewUnits.ToView(this.MODEL.DRILL.Diameter.ModelUnitsValue, this.units.LengthViewUnit);
                return diameter;
            }

            set
            {
                // Captured before any validation so the catch can write it back.
                double oldValue = this.MODEL.DRILL.Diameter.ModelUnitsValue;
                try
                {
                    // If any Validate call throws, control jumps to the catch and the model is
                    // never assigned.
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    // The positive check runs on the number as typed, in view units, before any
                    // conversion.
                    this.ValidateIsPositive(value, "Drill diameter must be positive");
                    Length diameter = new Length();
                    // Converting first lets the minimum below be compared in model units,
                    // whichever view unit the user typed in.
                    diameter.ModelUnitsValue = ViewUnits.ToModel(value, this.units.LengthViewUnit);

                    // must be >= 1 milimeter to avoid div by zero
                    const double minDiam = 1.0 / 1000.0;
                    // The message formats the same minimum in the current view unit to two
                    // decimals. A value that converts to 0.0005 model units fails here, while
                    // exactly 0.001 passes because the comparison is >=.
                    this.ValidateGreaterThanOrEqualToValue(diameter.ModelUnitsValue, minDiam, "Drill Diameter must be >= " + ViewUnits.ToString(minDiam, this.units.LengthViewUnit, 2));

                    // Assigns the fresh Length built above rather than editing the one the model
                    // already holds.
                    this.MODEL.DRILL.Diameter = diameter;

                    // Raised only after a successful assignment. A rejected value raises no
                    // notification.
                    this.NotifyPropertyChanged(() => this.VMDrillDiameter);
                }
                catch (Exception)
                {
                    // Writes the old number into whatever Length the model holds at this point.
                    // After a validation failure that is still the original object, so its value
                    // is unchanged.
                    this.MODEL.DRILL.Diameter.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the drill included tip angle as a double in Degrees
        /// </summary>
        public double VMDrillIncludedTipAngle
        {
            get
            {
                // The model stores radians and the view shows degrees.
                return RadiansToDegrees(this.MODEL.DRILL.IncludedTipAngle);
            }

            set
            {
                double oldValue = this.MODEL.DRILL.IncludedTipAngle;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    // The range check is done in degrees, before conversion, so an entry such as
                    // 200 is rejected and the stored radians keep the previous angle.
                    this.ValidateWithinRange(value, 30, 180, "Drill tip angle must be 30-180");
                    this.MODEL.DRILL.IncludedTipAngle = DegreesToRadians(value);
                    this.NotifyPropertyChanged(() => this.VMDrillIncludedTipAngle);
                }
                catch (Exception)
                {
                    // Restores the radian value captured before the attempt.
                    this.MODEL.DRILL.IncludedTipAngle = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the drill bit max depth as a double in ViewUnits
        /// </summary>
        public double VMDrillBitMaxDepth
        {
            get
            {
                // Bit depth is stored in model units and shown in the current length view unit.
                return ViewUnits.ToView(this.MODEL.DRILL.BitMaxDepth.ModelUnitsValue, this.units.LengthViewUnit);
            }

            set
            {
                double oldValue = this.MODEL.DRILL.BitMaxDepth.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Drill depth must be positive");
                    // Builds the Length with its double constructor from the converted model-unit
                    // value, then notifies.
                    this.MODEL.DRILL.BitMaxDepth = new Length(ViewUnits.ToModel(value, this.units.LengthViewUnit));
                    this.NotifyPropertyChanged(() => this.VMDrillBitMaxDepth);
                }
                catch (Exception)
                {
                    // Puts the previous model-unit depth back into the Length the model currently
                    // holds.
                    this.MODEL.DRILL.BitMaxDepth.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the drill max depth as a double in ViewUnits
        /// </summary>
        public double VMDrillOperatorMaxDepth
        {
            get
            {
                // Operator depth is converted the same way as bit depth.
                return ViewUnits.ToView(this.MODEL.DRILL.OperatorMaxDepth.ModelUnitsValue, this.units.LengthViewUnit);
            }

            set
            {
                double oldValue = this.MODEL.DRILL.OperatorMaxDepth.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Drill max depth must be positive");
                    // Same conversion and assignment order as the bit depth setter.
                    this.MODEL.DRILL.OperatorMaxDepth = new Length(ViewUnits.ToModel(value, this.units.LengthViewUnit));
                    this.NotifyPropertyChanged(() => this.VMDrillOperatorMaxDepth);
                }
                catch (Exception)
                {
                    // Restores the captured operator depth on any exception.
                    this.MODEL.DRILL.OperatorMaxDepth.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the drill hole clearance as a double in ViewUnits
        /// </summary>
        public double VMDrillHoleClearance
        {
            get
            {
                return ViewUnits.ToView(this.MODEL.DRILL.DrillHoleClearance.ModelUnitsValue, this.units.LengthViewUnit);
            }

            set
            {
                double oldValue = this.MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Drill hole clearance must be positive");
                    // Converted once, so the drill and the slug drill both receive the same
                    // model-unit number.
                    double newClear = ViewUnits.ToModel(value, this.units.LengthViewUnit);
                    // Drill and SlugDrill each get their own new Length built from newClear,
                    // rather than one shared instance.
                    this.MODEL.DRILL.DrillHoleClearance = new Length(newClear);
                    // The notification fires before the slug copy is written.
                    this.NotifyPropertyChanged(() => this.VMDrillHoleClearance);

                    // These MUST be kept in sync
                    this.MODEL.SLUG.SlugDrill.DrillHoleClearance = new Length(newClear);
                }
                catch (Exception)
                {
                    // Only the drill's clearance is written back. If the SlugDrill assignment is
                    // what threw, the slug copy keeps whatever it held.
                    this.MODEL.DRILL.DrillHoleClearance.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hole Orientation for LeftPlane
        /// </summary>
        public HoleOrientations VMLeftPlaneHoleOrientation
        {
            get
            {
                return this.MODEL.MEAS.BalCalc.LeftPlaneHoleOrientation;
            }

            set
            {
                // No validation and no rollback: any HoleOrientations value is stored on BalCalc
                // and the notification follows.
                this.MODEL.MEAS.BalCalc.LeftPlaneHoleOrientation = value;
                this.NotifyPropertyChanged(() => this.VMLeftPlaneHoleOrientation);
            }
        }

        /// <summary>
        /// Gets or sets the hole Orientation for RightPlane
        /// </summary>
        public HoleOrientations VMRightPlaneHoleOrientation
        {
            get
            {
                return this.MODEL.MEAS.BalCalc.RightPlaneHoleOrientation;
            }

            set
            {
                // The same pass-through as the left plane orientation.
                this.MODEL.MEAS.BalCalc.RightPlaneHoleOrientation = value;
                this.NotifyPropertyChanged(() => this.VMRightPlaneHoleOrientation);
            }
        }

        /// <summary>
        /// Gets or sets the hole Orientation for StaticBalance
        /// </summary>
        public HoleOrientations VMStaticBalanceHoleOrientation
        {
            get
            {
                return this.MODEL.MEAS.BalCalc.StaticBalanceHoleOrientation;
            }

            set
            {
                // The same pass-through for the static balance plane.
                this.MODEL.MEAS.BalCalc.StaticBalanceHoleOrientation = value;
                this.NotifyPropertyChanged(() => this.VMStaticBalanceHoleOrientation);
            }
        }

        /// <summary>
        /// gets hole pattern arc for left Plane
        /// </summary>
        public double VMLeftPlaneHolePatternArcStartAngle
        {
            get
            {
                // Returned exactly as BalCalc stores it, without the RadiansToDegrees step the
                // rotor angles get. None of the handlers above raises these read-only angles.
                return this.MODEL.MEAS.BalCalc.LeftPlaneAutoPatternFirstHoleAngle;
            }
        }

        /// <summary>
        /// gets hole pattern arc for left Plane
        /// </summary>
        public double VMLeftPlaneHolePatternArcEndAngle
        {
            get
            {
                // The last hole angle of the left auto pattern, also returned without conversion.
                return this.MODEL.MEAS.BalCalc.LeftPlaneAutoPatternLastHoleAngle;
            }
        }

        /// <summary>
        /// gets hole pattern arc for right Plane
        /// </summary>
        public double VMRightPlaneHolePatternArcStartAngle
        {
            get
            {
                // The right plane counterpart of the left start angle.
                return this.MODEL.MEAS.BalCalc.RightPlaneAutoPatternFirstHoleAngle;
            }
        }

        /// <summary>
        /// gets hole pattern arc for right Plane
        /// </summary>
        public double VMRightPlaneHolePatternArcEndAngle
        {
            get
            {
                // The right plane last hole angle, returned unchanged.
                return this.MODEL.MEAS.BalCalc.RightPlaneAutoPatternLastHoleAngle;
            }
        }

        /// <summary>
        /// gets hole pattern arc for StaticBalance Plane
        /// </summary>
        public double VMStaticBalanceHolePatternArcStartAngle
        {
            get
            {
                // The static balance first hole angle, read-only.
                return this.MODEL.MEAS.BalCalc.StaticBalanceAutoPatternFirstHoleAngle;
            }
        }

        /// <summary>
        /// gets hole pattern arc for StaticBalance Plane
        /// </summary>
        public double VMStaticBalanceHolePatternArcEndAngle
        {
            get
            {
                // The static balance last hole angle, read-only.
                return this.MODEL.MEAS.BalCalc.StaticBalanceAutoPatternLastHoleAngle;
            }
        }
        #endregion

        #region Slug Data
        /// <summary>
        /// VM source for SlugDiameter INCH values
        /// </summary>
        public SlugDiameters VMSlugDiameterInScaledINCHES
        {
            get
            {
                // Reads the diameter in inches, whatever unit the model keeps it in.
                var model = this.MODEL.SLUG.SlugDiameter.GetValueInUnits(Length.Units.Inches);
                // Inches are scaled, rounded to the nearest whole number and cast to int, so a
                // product of 249.99 reads back as 250. Because of checked, a product outside the int range
                // throws OverflowException out of this getter. Any int in range is accepted, even
                // one that is not a named SlugDiameters member.
                SlugDiameters diameter = (SlugDiameters)checked((int)Math.Round(model * DiamScaleFactor));
                return diameter;
            }

            set
            {
                // This setter has no Validate calls. The catch covers failures in SetValueInUnits
                // or in the model assignment.
                double oldValue = this.MODEL.SLUG.SlugDiameter.ModelUnitsValue;
                try
                {
                    // Starts from a Clone of the current diameter and assigns that object back
                    // once its value is set.
                    Length newdiameter = this.MODEL.SLUG.SlugDiameter.Clone();
                    // The enum is cast to int and multiplied by 1.0 so the division by
                    // DiamScaleFactor is done in double rather than integer arithmetic. A member
                    // whose value is N becomes N / DiamScaleFactor inches, which the getter
                    // multiplies back and rounds to N.
                    newdiameter.SetValueInUnits((int)value * 1.0 / DiamScaleFactor, Length.Units.Inches);

                    this.MODEL.SLUG.SlugDiameter = newdiameter;
                    // Notifies only the scaled-inch property. VMSlugDiameter is raised when the
                    // slug handler sees a SlugDiameter change.
                    this.NotifyPropertyChanged(() => this.VMSlugDiameterInScaledINCHES);
                }
                catch (Exception)
                {
                    // Restores the captured model-unit diameter if the clone, conversion or
                    // assignment throws.
                    this.MODEL.SLUG.SlugDiameter.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Slug included tip angle as a double in Degrees
        /// </summary>
        public double VMSlugIncludedTipAngle
        {
            get
            {
                // Slug tip angle, stored in radians and shown in degrees.
                return RadiansToDegrees(this.MODEL.SLUG.SlugIncludedTipAngle);
            }

            set
            {
                double oldValue = this.MODEL.SLUG.SlugIncludedTipAngle;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    // The same 30 to 180 degree check as the drill tip angle, applied before
                    // conversion to radians.
                    this.ValidateWithinRange(value, 30, 180, "Drill tip angle must be 30-180");
                    this.MODEL.SLUG.SlugIncludedTipAngle = DegreesToRadians(value);
                    this.NotifyPropertyChanged(() => this.VMSlugIncludedTipAngle);
                }
                catch (Exception)
                {
                    // Puts the previous radian value back.
                    this.MODEL.SLUG.SlugIncludedTipAngle = oldValue;
                }
            }
        }

        /// <summary>
        /// Hole Middle Hole Fill Types
        /// </summary>
        public HMFillTypes VMHMFillTypes
        {
            // A direct pass-through to MODEL.SLUG.SlugFillType.
            get { return this.MODEL.SLUG.SlugFillType; }

            set
            {
                    // No notification or rollback here. See the SlugFillType case in the slug
                    // handler.
                    this.MODEL.SLUG.SlugFillType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Slug max depth as a double in ViewUnits
        /// </summary>
        public double VMSlugOperatorMaxDepth
        {
            get
            {
                // Slug operator depth in the current length view unit.
                return ViewUnits.ToView(this.MODEL.SLUG.SlugOperatorMaxDepth.ModelUnitsValue, this.units.LengthViewUnit);
            }

            set
            {
                double oldValue = this.MODEL.SLUG.SlugOperatorMaxDepth.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Drill max depth must be positive");
                    Length depth = new Length();
                    // An empty Length is created and then given the converted model-unit value
                    // before it is assigned.
                    depth.ModelUnitsValue = ViewUnits.ToModel(value, this.units.LengthViewUnit);
                    this.MODEL.SLUG.SlugOperatorMaxDepth = depth;
                    this.NotifyPropertyChanged(() => this.VMSlugOperatorMaxDepth);
                }
                catch (Exception)
                {
                    // Restores the previous operator depth on any exception.
                    this.MODEL.SLUG.SlugOperatorMaxDepth.ModelUnitsValue = oldValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Slug bit max depth as a double in ViewUnits
        /// </summary>
        public double VMSlugBitMaxDepth
        {
            get
            {
                // Slug bit depth in the current length view unit.
                return ViewUnits.ToView(this.MODEL.SLUG.SlugBitMaxDepth.ModelUnitsValue, this.units.LengthViewUnit);
            }

            set
            {
                double oldValue = this.MODEL.SLUG.SlugBitMaxDepth.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Drill max depth must be positive");
                    // Starts from a Clone of the current depth, overwrites only ModelUnitsValue,
                    // then assigns it back to the model.
                    Length depth = this.MODEL.SLUG.SlugBitMaxDepth.Clone();
                    depth.ModelUnitsValue = ViewUnits.ToModel(value, this.units.LengthViewUnit);
                    this.MODEL.SLUG.SlugBitMaxDepth = depth;
                    this.NotifyPropertyChanged(() => this.VMSlugBitMaxDepth);
                }
                catch (Exception)
                {
                    // Restores the captured bit depth on any exception.
                    this.MODEL.SLUG.SlugBitMaxDepth.ModelUnitsValue = oldValue;
                }
            }
        }
        #endregion

        #region Rotor Related Measurement Data

        /// <summary>
        /// calculates rotor zone (degrees) for left rotor
        /// </summary>
        private void VMRecalcLeftRotorRanges()
        {
            // The start and end angles are stored in radians and converted to degrees before
            // comparison.
            double angle = RadiansToDegrees(this.MODEL.MEAS.BalCalc.LeftPlaneRotorStartAngle);
            double end = RadiansToDegrees(this.MODEL.MEAS.BalCalc.LeftPlaneRotorEndAngle);
            // When end <= start the zone is one span, end..start, and part 2 is zeroed. For
            // example, start 300 and end 30 give part 1 30..300 and part 2 0..0. Equal angles give
            // a part 1 of zero width.
            if (end <= angle)
            {
                _vmLeftPlaneRotorPart1StartAngleDegrees = end;
                _vmLeftPlaneRotorPart1EndAngleDegrees = angle;
                _vmLeftPlaneRotorPart2StartAngleDegrees = 0;
                _vmLeftPlaneRotorPart2EndAngleDegrees = 0;
            }
            else
            {
                // Otherwise the zone wraps through zero. Part 1 runs from end up to FullTurnDegrees and
                // part 2 from 0 up to start. For example, start 30 and end 300 give 300..FullTurnDegrees
                // and 0..30.
                _vmLeftPlaneRotorPart1StartAngleDegrees = end;
                _vmLeftPlaneRotorPart1EndAngleDegrees = FullTurnDegrees;
                _vmLeftPlaneRotorPart2StartAngleDegrees = 0;
                _vmLeftPlaneRotorPart2EndAngleDegrees = angle;
            }

            // All four backing fields are set before any notification, so a binding that reads the
            // others after the first event sees values from the same recalculation.
            this.NotifyPropertyChanged(() => this.VMLeftPlaneRotorPart1StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMLeftPlaneRotorPart1EndAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMLeftPlaneRotorPart2StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMLeftPlaneRotorPart2EndAngleDegrees);
        }

        /// <summary>
        /// calculates rotor zone (degrees) for right rotor
        /// </summary>
        private void VMRecalcRightRotorRanges()
        {
            // The right plane start and end angles, converted from radians as for the left plane.
            double angle = RadiansToDegrees(this.MODEL.MEAS.BalCalc.RightPlaneRotorStartAngle);
            double end = RadiansToDegrees(this.MODEL.MEAS.BalCalc.RightPlaneRotorEndAngle);
            // The split is the same as for the left plane: one span when end <= start, otherwise
            // end..FullTurnDegrees plus 0..start.
            if (end <= angle)
            {
                _vmRightPlaneRotorPart1StartAngleDegrees = end;
                _vmRightPlaneRotorPart1EndAngleDegrees = angle;
                _vmRightPlaneRotorPart2StartAngleDegrees = 0;
                _vmRightPlaneRotorPart2EndAngleDegrees = 0;
            }
            else
            {
                _vmRightPlaneRotorPart1StartAngleDegrees = end;
                _vmRightPlaneRotorPart1EndAngleDegrees = FullTurnDegrees;
                _vmRightPlaneRotorPart2StartAngleDegrees = 0;
                _vmRightPlaneRotorPart2EndAngleDegrees = angle;
            }

            // Notified only after all four right plane fields are set.
            this.NotifyPropertyChanged(() => this.VMRightPlaneRotorPart1StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMRightPlaneRotorPart1EndAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMRightPlaneRotorPart2StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMRightPlaneRotorPart2EndAngleDegrees);
        }

        /// <summary>
        /// calculates rotor zone (degrees) for static balance rotor
        /// </summary>
        private void VMRecalcStaticBalanceRotorRanges()
        {
            // The static balance start and end angles, converted from radians.
            double angle = RadiansToDegrees(this.MODEL.MEAS.BalCalc.StaticBalanceRotorStartAngle);
            double end = RadiansToDegrees(this.MODEL.MEAS.BalCalc.StaticBalanceRotorEndAngle);
            // The split is the same as for the left plane: one span when end <= start, otherwise
            // end..FullTurnDegrees plus 0..start.
            if (end <= angle)
            {
                _vmStaticBalanceRotorPart1StartAngleDegrees = end;
                _vmStaticBalanceRotorPart1EndAngleDegrees = angle;
                _vmStaticBalanceRotorPart2StartAngleDegrees = 0;
                _vmStaticBalanceRotorPart2EndAngleDegrees = 0;
            }
            else
            {
                _vmStaticBalanceRotorPart1StartAngleDegrees = end;
                _vmStaticBalanceRotorPart1EndAngleDegrees = FullTurnDegrees;
                _vmStaticBalanceRotorPart2StartAngleDegrees = 0;
                _vmStaticBalanceRotorPart2EndAngleDegrees = angle;
            }

            // Notified only after all four static balance fields are set.
            this.NotifyPropertyChanged(() => this.VMStaticBalanceRotorPart1StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMStaticBalanceRotorPart1EndAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMStaticBalanceRotorPart2StartAngleDegrees);
            this.NotifyPropertyChanged(() => this.VMStaticBalanceRotorPart2EndAngleDegrees);
        }

        #endregion
    }
}
