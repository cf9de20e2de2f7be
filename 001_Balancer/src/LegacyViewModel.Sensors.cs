/*
 * Exposes the model's balance calculation, measurement and sensor calibration values to the view
 * as bindable properties. Lengths and masses are converted between model units and the user's
 * chosen view units on each get and set. Setters check input with the shared Validate helpers,
 * which throw on a refused value; the surrounding catch leaves the model or field at its old
 * value. A successful write is followed by a change notification so bound controls re-read the
 * getter. Measurement readouts fall back to 0 when there is no measurement data. Encoder-angle and
 * DAQ command methods log and forward to MODEL, and the test inputs are held in view model fields
 * until VMDAQTESTCommandSetDAQConfig sends them together.
 */
using System;
using System.Linq;
using System.Text;
using System.Linq.Expressions;

using System.Windows.Media;
using ZALTEMEX.Quantities;

using PhysicsUnits;
using Utilities;

using NLog;

using System.Threading;
using System.Windows;

namespace Balancer
{
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        // view model properties ---------------------------------------------------------

        public double VMCoupleCorrectionRadius
        {
            // The typed value arrives in the current length view unit and is converted to model
            // units before anything is compared or stored. A value that converts to the model
            // value already held is ignored, so nothing is validated, logged or notified.
            set
            {
                // The model value is captured before validation so the catch below can write it
                // back if any check throws.
                Length oldModelUnits = MODEL.MEAS.BalCalc.CoupleCorrectionRadius;

                Length TestModelUnits = new Length() { ModelUnitsValue = Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit) };
                try
                {
                    // The comparison is made in model units. Retyping the same length in another
                    // view unit therefore counts as no change.
                    if (TestModelUnits.ModelUnitsValue != oldModelUnits.ModelUnitsValue)
                    {
                        // Each validator throws on failure, so the checks run in order and the
                        // first failing one stops the setter before the model is touched.
                        ValidateIsNotNull(value, "Couple Correction Radius value is mandatory.");
                        ValidateIsPositive(value, "Couple Correction Radius must be a positive value.");
                        // This Length exists only to format the 0.001 model-unit lower limit in
                        // the current view unit for the message. For example, the limit is shown
                        // as a millimetre value with two decimals when millimetres are selected.
                        Length minTestModelUnits = new Length() { ModelUnitsValue = 0.001 };
                        // The lower limit is checked in model units, after conversion, because the
                        // positive check above only sees the view value. A tiny positive view
                        // value can still fall below 0.001 model units and be refused here.
                        ValidateGreaterThanOrEqualToValue(TestModelUnits.ModelUnitsValue, 0.001, "CorrectionRadius must be >= " + Balancer.ViewModel.ViewUnits.ToString(minTestModelUnits.ModelUnitsValue,units.LengthViewUnit,2));
                        // The new Length is stored only after every check has passed, so the model
                        // never holds a refused radius.
                        MODEL.MEAS.BalCalc.CoupleCorrectionRadius = TestModelUnits;
                        logger.Trace("CoupleCorrectionRadius set = {0}", MODEL.MEAS.BalCalc.CoupleCorrectionRadius);

                        // The change is raised only on a real, accepted change, so views bound to
                        // the radius refresh once per edit.
                        this.NotifyPropertyChanged(() => VMCoupleCorrectionRadius);
                        logger.Info("Couple Correction Radius set.");
                    }
                }
                catch (Exception)
                {
                    // The exception is swallowed after the old model value is written back, and no
                    // change notification is raised. A bound control therefore keeps showing what
                    // the user typed until something else makes it re-read the getter.
                    MODEL.MEAS.BalCalc.CoupleCorrectionRadius.ModelUnitsValue = oldModelUnits.ModelUnitsValue;
                }
            }
            get
            {
                // The model value is converted into the length view unit selected now, so the same
                // model value reads differently after a unit change.
                return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.CoupleCorrectionRadius.ModelUnitsValue,units.LengthViewUnit);
            }
        }

        /// <summary>
        /// Works like the couple correction radius above: convert to model units, ignore an
        /// unchanged value, validate, store and notify. On a refused value the old model value is
        /// restored.
        /// </summary>
        public double VMCoupleSpacing
        {
            set
            {
                Length oldModelUnits = MODEL.MEAS.BalCalc.CoupleSpacing;
                try
                {
                    // Unlike the radius setter, the conversion happens inside the try, so a
                    // failure while converting is also caught and the old value restored.
                    Length TestModelUnits = new Length() { ModelUnitsValue = Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit) };
                    if (TestModelUnits.ModelUnitsValue != oldModelUnits.ModelUnitsValue)
                    {
                        ValidateIsNotNull(value, "Couple Spacing value is mandatory.");
                        ValidateIsPositive(value, "Couple Spacing must be a positive value.");
                        Length minTestModelUnits = new Length() { ModelUnitsValue = 0.001 };
                        ValidateGreaterThanOrEqualToValue(TestModelUnits.ModelUnitsValue, 0.001, "Couple spacing must be >= " + Balancer.ViewModel.ViewUnits.ToString(minTestModelUnits.ModelUnitsValue, units.LengthViewUnit,2));
                        MODEL.MEAS.BalCalc.CoupleSpacing = TestModelUnits;
                        logger.Trace("CoupleSpacing set = {0}", MODEL.MEAS.BalCalc.CoupleSpacing);

                        this.NotifyPropertyChanged(() => VMCoupleSpacing);
                        logger.Info("Couple Spacing set.");
                    }
                }
                catch (Exception)
                {
                    MODEL.MEAS.BalCalc.CoupleSpacing.ModelUnitsValue = oldModelUnits.ModelUnitsValue;
                }
            }
            get
            {
                return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.CoupleSpacing.ModelUnitsValue,units.LengthViewUnit);
            }
        }

        /// <summary>
        /// The four scaled correction values are returned exactly as the model holds them, with no
        /// view-unit conversion. They have no setter, so they refresh only when a change is raised
        /// for them elsewhere.
        /// </summary>
        public double VMLeftPlaneScaledCorrectionRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneScaledCorrectionRadius; }
        }
        public double VMRightPlaneScaledCorrectionRadius
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneScaledCorrectionRadius; }
        }
        public double VMLeftPlaneScaledCorrectionDiameter
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneScaledCorrectionDiameter; }
        }
        public double VMRightPlaneScaledCorrectionDiameter
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneScaledCorrectionDiameter; }
        }

        /// <summary>
        /// Unlike the couple values, this setter has no unchanged-value test. Each accepted write
        /// stores a new Length and raises a change even when the value is the same.
        /// </summary>
        public double VMLeftPlaneCorrectionRadius
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                try
                {
                    // The same lower limit as the static correction radius, checked in model
                    // units.
                    ValidateIsPositive(value, "Correction Radius must be a positive value.");
                    // The typed value is converted twice, once for the check and once for storage,
                    // with the same unit. Both conversions therefore agree as long as the unit
                    // does not change in between.
                    ValidateGreaterThanOrEqualToValue(Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit), 0.001d, "CorrectionRadius must be >= " + Balancer.ViewModel.ViewUnits.ToString(0.001d, units.LengthViewUnit, 2));
                    // A new Length is built from the converted model value rather than changing
                    // the one the model holds.
                    MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius = new Length(Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit));
                    logger.Trace("LeftPlaneCorrectionRadius set = {0}", MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue);
                    // Only the numeric property is raised here; the string form reads through this
                    // getter when a change is raised for it.
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionRadius);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        /// <summary>
        /// The "N2" format uses the current culture, two decimals and group separators; 1234.567
        /// shows as "1,234.57" under an English culture. It formats the view-unit value from the
        /// getter above.
        /// </summary>
        public string VMLeftPlaneCorrectionRadiusString
        {
            get { return VMLeftPlaneCorrectionRadius.ToString("N2"); }
        }

        /// <summary>
        /// Mirrors the left plane radius for the right plane: positive in view units, at least
        /// 0.001 in model units, then stored as a new Length and notified.
        /// </summary>
        public double VMRightPlaneCorrectionRadius
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit); }
            set
            {
                try
                {
                    // The same lower limit as the static correction radius, checked in model
                    // units.
                    ValidateIsPositive(value, "Correction Radius must be a positive value.");
                    ValidateGreaterThanOrEqualToValue(Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit), 0.001d, "CorrectionRadius must be >= " + Balancer.ViewModel.ViewUnits.ToString(0.001d, units.LengthViewUnit, 2));
                    MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius = new Length(Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit));
                    logger.Trace("RightPlaneCorrectionRadius set = {0}", MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionRadius);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public string VMRightPlaneCorrectionRadiusString
        {
            get { return VMRightPlaneCorrectionRadius.ToString("N2"); }
        }

        /// <summary>
        /// Plane offsets from their sensors, in the length view unit.
        /// </summary>
        public double VMLeftPlaneOffsetFromLeftSensor
        {
            // The offset is held by the model as a plain number in model units and converted to
            // the view unit on each read.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneOffsetFromLeftSensor, units.LengthViewUnit); }
            set
            {
                // No validation is applied, so any value, including zero or a negative one, is
                // converted and stored before the change is raised.
                MODEL.MEAS.BalCalc.LeftPlaneOffsetFromLeftSensor = Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                NotifyPropertyChanged(() => VMLeftPlaneOffsetFromLeftSensor);
            }
        }
        public double VMRightPlaneOffsetFromRightSensor
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneOffsetFromRightSensor, units.LengthViewUnit); }
            set
            {
                MODEL.MEAS.BalCalc.RightPlaneOffsetFromRightSensor = Balancer.ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit);
                NotifyPropertyChanged(() => VMRightPlaneOffsetFromRightSensor);
            }
        }

        /// <summary>
        /// The plane locations scale and the positions on it, in the length view unit.
        /// </summary>
        public double VMPlaneLocationsScaleMagnitude
        {
            // The scale maximum and every position below are read-only conversions of model values
            // into the length view unit, so the scale and its markers always share one unit.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.PlaneLocationsScaleMax, units.LengthViewUnit); }
        }
        public double VMLeftSensorScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftSensorScalePosition, units.LengthViewUnit); }
        }
        public double VMRightSensorScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightSensorScalePosition, units.LengthViewUnit); }
        }
        public double VMLeftPlaneScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneScalePosition, units.LengthViewUnit); }
        }
        public double VMRightPlaneScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneScalePosition, units.LengthViewUnit); }
        }
        public double VMCMScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.CMScalePosition, units.LengthViewUnit); }
        }
        public double VMLeftCoupleScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftCoupleScalePosition, units.LengthViewUnit); }
        }
        public double VMRightCoupleScalePosition
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightCoupleScalePosition, units.LengthViewUnit); }
        }
        /// <summary>
        /// The sensor vector in A/D bits as measured before calibration. It reads 0 until a
        /// measurement exists and the model marks its data fit for calculation.
        /// </summary>
        public double VMLeftSensorVectorBitForceMagnitude
        {
            get
            {
                // Both conditions are tested before MData is touched, and the null test comes
                // first so the vector is never read from missing data.
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0; 
                }
                return MODEL.MEAS.MData.LeftSensorPreCalibrationBitForceVector.Magnitude;
            }
        }
        /// <summary>
        /// The bit-force readout has no unit conversion, so its unit label is a fixed string.
        /// </summary>
        public string VMLeftSensorVectorBitForceUnits
        {
            get
            {
                return "Bits";
            }
        }
        public string VMLeftSensorVectorBitForceAngleDegreesString
        {
            get
            {
                // The angle is formatted with two decimals and a degree sign, so 12.345 shows as
                // "12.35 °", using the current culture's decimal separator.
                return (String.Format("{0:F2} °", VMLeftSensorVectorBitForceAngleDegrees));
            }
        }
        public double VMLeftSensorVectorBitForceAngleDegrees
        {
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0; 
                }

                // An undefined angle, such as the angle of a zero-length vector, comes back as
                // NaN. It is shown as 0 so the view never displays NaN.
                return double.IsNaN(MODEL.MEAS.MData.LeftSensorPreCalibrationBitForceVector.AngleDegrees) ? 0 : MODEL.MEAS.MData.LeftSensorPreCalibrationBitForceVector.AngleDegrees;
            }
        }
        /// <summary>
        /// Mirrors the left bit-force magnitude for the right sensor, with the same fallback to 0.
        /// </summary>
        public double VMRightSensorVectorBitForceMagnitude
        {
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0;
                }
                return MODEL.MEAS.MData.RightSensorPreCalibrationBitForceVector.Magnitude;
            }
        }
        public string VMRightSensorVectorBitForceUnits
        {
            get
            {
                return "Bits";
            }
        }
        public string VMRightSensorVectorBitForceAngleDegreesString
        {
            get
            {
                // This string has no decimals, so 12.6 shows as "13 °".
                return (String.Format("{0:F0} °", VMRightSensorVectorBitForceAngleDegrees));
            }
        }
        public double VMRightSensorVectorBitForceAngleDegrees
        {
            get
            {
                // Only missing measurement data leads to 0 here. Otherwise the right angle is
                // returned with NaN read as 0.
                if (MODEL.MEAS.MData == null)
                {
                    return 0;
                }

                return double.IsNaN(MODEL.MEAS.MData.RightSensorPreCalibrationBitForceVector.AngleDegrees) ? 0 : MODEL.MEAS.MData.RightSensorPreCalibrationBitForceVector.AngleDegrees;
            }
        }

        /// <summary>
        /// The operator calibrated moment of each sensor from the last measurement, shown as a
        /// moment or as the mass at that plane's correction radius, as units.MomentDisplay says.
        /// With no measurement data, or data not fit for calculation, it reads 0.
        /// </summary>
        private double LeftSensorMomentModelValue
        {
            // The value stays in model units; the public properties below hand it, with the
            // plane's correction radius, to units for display.
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0;
                }
                // Only the magnitude of the calibrated moment is taken here; the angle has its own
                // property.
                return MODEL.MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.MomentUnit.ModelUnitsValue;
            }
        }
        public double VMLeftSensorMomentVectorMagnitude
        {
            // The left plane correction radius is passed so that units can turn the moment into a
            // mass at that radius when mass display is chosen. Changing the radius therefore
            // changes the shown value without a new measurement.
            get { return units.MomentToView(LeftSensorMomentModelValue, MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue); }
        }
        public string VMLeftSensorMomentVectorMagnitudeString
        {
            // The text form goes through the same inputs as the number above, so the two stay
            // consistent for the same display mode.
            get { return units.MomentToString(LeftSensorMomentModelValue, MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue); }
        }
        public string VMLeftSensorMomentVectorUnits
        {
            get
            {
                // The label follows units.MomentDisplay, the same setting MomentToView and
                // MomentToString use. The symbol is the mass unit in Mass mode and the moment unit
                // in every other mode.
                if (units.MomentDisplay == MomentDisplayMode.Mass)
                    return Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
                return Balancer.ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit);
            }
        }
        public double VMLeftMeasuredMomentAngleDegrees
        {
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0;
                }
                // A NaN angle is shown as 0, as with the bit-force angles.
                return double.IsNaN(MODEL.MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.AngleDegrees) ? 0 : MODEL.MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.AngleDegrees;
            }
        }

        /// <summary>
        /// Right-sensor counterpart of LeftSensorMomentModelValue, with the same fallback to 0 when
        /// data is missing or not fit for calculation.
        /// </summary>
        private double RightSensorMomentModelValue
        {
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0;
                }
                return MODEL.MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.MomentUnit.ModelUnitsValue;
            }
        }
        public double VMRightSensorMomentVectorMagnitude
        {
            // Uses the right plane correction radius, so each side's mass readout depends on its
            // own plane's radius.
            get { return units.MomentToView(RightSensorMomentModelValue, MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue); }
        }
        public string VMRightSensorMomentVectorMagnitudeString
        {
            get { return units.MomentToString(RightSensorMomentModelValue, MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue); }
        }
        /// <summary>
        /// Chosen from the same display mode as the left label, so both sides always show the same
        /// unit symbol.
        /// </summary>
        public string VMRightSensorMomentVectorUnits
        {
            get
            {
                if (units.MomentDisplay == MomentDisplayMode.Mass)
                    return Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
                return Balancer.ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit);
            }
        }
        public double VMRightMeasuredMomentAngleDegrees
        {
            get
            {
                if ((MODEL.MEAS.MData == null) ||
                    (MODEL.MEAS.MeasurementDataOKForCalcs == false))
                {
                    return 0;
                }
                // As on the left side, a NaN moment angle reads as 0.
                return double.IsNaN(MODEL.MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.AngleDegrees) ? 0 : MODEL.MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.AngleDegrees;
            }
        }

        #region Sensor calibration

        // Each sensor value is read from and written to the sensor model; the model raises the
        // change that SENSPropertyChangedHandler passes on to these properties.
        public SensorLocation VMSensor1Location
        {
            // Location values are passed to the sensor model without validation, and the change is
            // raised after the model has been written.
            get { return MODEL.SENS.Sensor1Location; }
            set
            {
                MODEL.SENS.Sensor1Location = value;
                NotifyPropertyChanged(() => VMSensor1Location);
            }
        }
        /// <summary>
        /// The zero-signal reading in A/D bits, within the 12 bit converter range.
        /// </summary>
        public double VMSensor1Offset
        {
            get { return MODEL.SENS.Sensor1Offset; }
            set
            {
                try
                {
                    // The range ends come from SettingsModel.Sensor and are also written into the
                    // message, so the text always matches the limits checked.
                    ValidateWithinRange(value, SettingsModel.Sensor.A2dMin, SettingsModel.Sensor.A2dMax, "Sensor offset must be " + SettingsModel.Sensor.A2dMin + "-" + SettingsModel.Sensor.A2dMax);
                    MODEL.SENS.Sensor1Offset = value;
                    NotifyPropertyChanged(() => VMSensor1Offset);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public SignalBoardRevs VMSensor1SignalBoardRevLevel
        {
            get { return MODEL.SENS.Sensor1SignalBoardRevLevel; }
            set
            {
                try
                {
                    // The revision is an enum value, so this check cannot refuse it and any value
                    // is stored.
                    ValidateIsNotNull(value, "Signal board revision is mandatory.");
                    MODEL.SENS.Sensor1SignalBoardRevLevel = value;
                    NotifyPropertyChanged(() => VMSensor1SignalBoardRevLevel);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        /// <summary>
        /// The operator calibration angle shift, held in radians by the model.
        /// </summary>
        public double VMSensor1SIPBAngleShiftDegrees
        {
            // The model holds the shift in radians and this property only converts it, so it is
            // read-only in degrees.
            get { return RadiansToDegrees(MODEL.SENS.Sensor1SIPBAngleShift); }
        }
        /// <summary>
        /// The MC and AC coefficients of all three sensors are stored as typed, with no range or
        /// sign check, and each raises only its own change.
        /// </summary>
        public double VMSensor1MC0
        {
            get { return MODEL.SENS.Sensor1MC0; }
            set
            {
                MODEL.SENS.Sensor1MC0 = value;
                NotifyPropertyChanged(() => VMSensor1MC0);
            }
        }
        public double VMSensor1MC1
        {
            get { return MODEL.SENS.Sensor1MC1; }
            set
            {
                MODEL.SENS.Sensor1MC1 = value;
                NotifyPropertyChanged(() => VMSensor1MC1);
            }
        }
        public double VMSensor1MC2
        {
            get { return MODEL.SENS.Sensor1MC2; }
            set
            {
                MODEL.SENS.Sensor1MC2 = value;
                NotifyPropertyChanged(() => VMSensor1MC2);
            }
        }
        public double VMSensor1MC3
        {
            get { return MODEL.SENS.Sensor1MC3; }
            set
            {
                MODEL.SENS.Sensor1MC3 = value;
                NotifyPropertyChanged(() => VMSensor1MC3);
            }
        }
        public double VMSensor1AC0
        {
            get { return MODEL.SENS.Sensor1AC0; }
            set
            {
                MODEL.SENS.Sensor1AC0 = value;
                NotifyPropertyChanged(() => VMSensor1AC0);
            }
        }
        public double VMSensor1AC1
        {
            get { return MODEL.SENS.Sensor1AC1; }
            set
            {
                MODEL.SENS.Sensor1AC1 = value;
                NotifyPropertyChanged(() => VMSensor1AC1);
            }
        }
        public double VMSensor1AC2
        {
            get { return MODEL.SENS.Sensor1AC2; }
            set
            {
                MODEL.SENS.Sensor1AC2 = value;
                NotifyPropertyChanged(() => VMSensor1AC2);
            }
        }
        public double VMSensor1AC3
        {
            get { return MODEL.SENS.Sensor1AC3; }
            set
            {
                MODEL.SENS.Sensor1AC3 = value;
                NotifyPropertyChanged(() => VMSensor1AC3);
            }
        }
        /// <summary>
        /// Sensor 2 uses the same pattern as sensor 1, each property bound to its own sensor 2
        /// model member.
        /// </summary>
        public SensorLocation VMSensor2Location
        {
            get { return MODEL.SENS.Sensor2Location; }
            set
            {
                MODEL.SENS.Sensor2Location = value;
                NotifyPropertyChanged(() => VMSensor2Location);
            }
        }
        /// <summary>
        /// The zero-signal reading in A/D bits, within the 12 bit converter range.
        /// </summary>
        public double VMSensor2Offset
        {
            get { return MODEL.SENS.Sensor2Offset; }
            set
            {
                try
                {
                    // The same A/D range check as sensor 1; a value outside it is refused and the
                    // model keeps its old offset.
                    ValidateWithinRange(value, SettingsModel.Sensor.A2dMin, SettingsModel.Sensor.A2dMax, "Sensor offset must be " + SettingsModel.Sensor.A2dMin + "-" + SettingsModel.Sensor.A2dMax);
                    MODEL.SENS.Sensor2Offset = value;
                    NotifyPropertyChanged(() => VMSensor2Offset);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public SignalBoardRevs VMSensor2SignalBoardRevLevel
        {
            get { return MODEL.SENS.Sensor2SignalBoardRevLevel; }
            set
            {
                try
                {
                    ValidateIsNotNull(value, "Signal board revision is mandatory.");
                    MODEL.SENS.Sensor2SignalBoardRevLevel = value;
                    NotifyPropertyChanged(() => VMSensor2SignalBoardRevLevel);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        /// <summary>
        /// The operator calibration angle shift, held in radians by the model.
        /// </summary>
        public double VMSensor2SIPBAngleShiftDegrees
        {
            get { return RadiansToDegrees(MODEL.SENS.Sensor2SIPBAngleShift); }
        }
        /// <summary>
        /// Sensor 2 coefficients follow the sensor 1 pattern: stored as typed, then a change raised
        /// for that property only.
        /// </summary>
        public double VMSensor2MC0
        {
            get { return MODEL.SENS.Sensor2MC0; }
            set
            {
                MODEL.SENS.Sensor2MC0 = value;
                NotifyPropertyChanged(() => VMSensor2MC0);
            }
        }
        public double VMSensor2MC1
        {
            get { return MODEL.SENS.Sensor2MC1; }
            set
            {
                MODEL.SENS.Sensor2MC1 = value;
                NotifyPropertyChanged(() => VMSensor2MC1);
            }
        }
        public double VMSensor2MC2
        {
            get { return MODEL.SENS.Sensor2MC2; }
            set
            {
                MODEL.SENS.Sensor2MC2 = value;
                NotifyPropertyChanged(() => VMSensor2MC2);
            }
        }
        public double VMSensor2MC3
        {
            get { return MODEL.SENS.Sensor2MC3; }
            set
            {
                MODEL.SENS.Sensor2MC3 = value;
                NotifyPropertyChanged(() => VMSensor2MC3);
            }
        }
        public double VMSensor2AC0
        {
            get { return MODEL.SENS.Sensor2AC0; }
            set
            {
                MODEL.SENS.Sensor2AC0 = value;
                NotifyPropertyChanged(() => VMSensor2AC0);
            }
        }
        public double VMSensor2AC1
        {
            get { return MODEL.SENS.Sensor2AC1; }
            set
            {
                MODEL.SENS.Sensor2AC1 = value;
                NotifyPropertyChanged(() => VMSensor2AC1);
            }
        }
        public double VMSensor2AC2
        {
            get { return MODEL.SENS.Sensor2AC2; }
            set
            {
                MODEL.SENS.Sensor2AC2 = value;
                NotifyPropertyChanged(() => VMSensor2AC2);
            }
        }
        public double VMSensor2AC3
        {
            get { return MODEL.SENS.Sensor2AC3; }
            set
            {
                MODEL.SENS.Sensor2AC3 = value;
                NotifyPropertyChanged(() => VMSensor2AC3);
            }
        }
        /// <summary>
        /// Sensor 3 repeats the sensor 1 pattern, including the A/D range check on the offset and
        /// the read-only angle shift in degrees.
        /// </summary>
        public SensorLocation VMSensor3Location
        {
            get { return MODEL.SENS.Sensor3Location; }
            set
            {
                MODEL.SENS.Sensor3Location = value;
                NotifyPropertyChanged(() => VMSensor3Location);
            }
        }
        /// <summary>
        /// The zero-signal reading in A/D bits, within the 12 bit converter range.
        /// </summary>
        public double VMSensor3Offset
        {
            get { return MODEL.SENS.Sensor3Offset; }
            set
            {
                try
                {
                    ValidateWithinRange(value, SettingsModel.Sensor.A2dMin, SettingsModel.Sensor.A2dMax, "Sensor offset must be " + SettingsModel.Sensor.A2dMin + "-" + SettingsModel.Sensor.A2dMax);
                    MODEL.SENS.Sensor3Offset = value;
                    NotifyPropertyChanged(() => VMSensor3Offset);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public SignalBoardRevs VMSensor3SignalBoardRevLevel
        {
            get { return MODEL.SENS.Sensor3SignalBoardRevLevel; }
            set
            {
                try
                {
                    ValidateIsNotNull(value, "Signal board revision is mandatory.");
                    MODEL.SENS.Sensor3SignalBoardRevLevel = value;
                    NotifyPropertyChanged(() => VMSensor3SignalBoardRevLevel);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        /// <summary>
        /// The operator calibration angle shift, held in radians by the model.
        /// </summary>
        public double VMSensor3SIPBAngleShiftDegrees
        {
            get { return RadiansToDegrees(MODEL.SENS.Sensor3SIPBAngleShift); }
        }
        /// <summary>
        /// Sensor 3 coefficients are stored without validation, like those of sensors 1 and 2.
        /// </summary>
        public double VMSensor3MC0
        {
            get { return MODEL.SENS.Sensor3MC0; }
            set
            {
                MODEL.SENS.Sensor3MC0 = value;
                NotifyPropertyChanged(() => VMSensor3MC0);
            }
        }
        public double VMSensor3MC1
        {
            get { return MODEL.SENS.Sensor3MC1; }
            set
            {
                MODEL.SENS.Sensor3MC1 = value;
                NotifyPropertyChanged(() => VMSensor3MC1);
            }
        }
        public double VMSensor3MC2
        {
            get { return MODEL.SENS.Sensor3MC2; }
            set
            {
                MODEL.SENS.Sensor3MC2 = value;
                NotifyPropertyChanged(() => VMSensor3MC2);
            }
        }
        public double VMSensor3MC3
        {
            get { return MODEL.SENS.Sensor3MC3; }
            set
            {
                MODEL.SENS.Sensor3MC3 = value;
                NotifyPropertyChanged(() => VMSensor3MC3);
            }
        }
        public double VMSensor3AC0
        {
            get { return MODEL.SENS.Sensor3AC0; }
            set
            {
                MODEL.SENS.Sensor3AC0 = value;
                NotifyPropertyChanged(() => VMSensor3AC0);
            }
        }
        public double VMSensor3AC1
        {
            get { return MODEL.SENS.Sensor3AC1; }
            set
            {
                MODEL.SENS.Sensor3AC1 = value;
                NotifyPropertyChanged(() => VMSensor3AC1);
            }
        }
        public double VMSensor3AC2
        {
            get { return MODEL.SENS.Sensor3AC2; }
            set
            {
                MODEL.SENS.Sensor3AC2 = value;
                NotifyPropertyChanged(() => VMSensor3AC2);
            }
        }
        public double VMSensor3AC3
        {
            get { return MODEL.SENS.Sensor3AC3; }
            set
            {
                MODEL.SENS.Sensor3AC3 = value;
                NotifyPropertyChanged(() => VMSensor3AC3);
            }
        }

        /// <summary>
        /// Sensor spacings are shown in the current length view unit.
        /// </summary>
        public double VMSensor1To2Spacing
        {
            // The three fixed spacings are read-only and converted to the length view unit on
            // every read.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.Sensor1To2Spacing, units.LengthViewUnit); }
        }
        public double VMSensor2To3Spacing
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.Sensor2To3Spacing, units.LengthViewUnit); }
        }
        public double VMSensor1To3Spacing
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.Sensor1To3Spacing, units.LengthViewUnit); }
        }
        /// <summary>
        /// The spacing of the sensor pair selected for measuring.
        /// </summary>
        public double VMCurrentSensorSetSpacing
        {
            // The spacing depends on MODEL.MEAS.SensorsSelected, so it changes when another sensor
            // pair is selected even if no spacing changes.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.CurrentSensorSetSpacing(MODEL.MEAS.SensorsSelected), units.LengthViewUnit); }
        }
        public string VMCurrentSensorSetSpacingUnitsString
        {
            // Formats the same selected-pair spacing, with the view unit, through
            // ViewUnits.ToString, so the text and the number above agree.
            get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.SENS.CurrentSensorSetSpacing(MODEL.MEAS.SensorsSelected), units.LengthViewUnit, 2); }
        }

        /// <summary>
        /// SI per bit and angle shift of the left and right sensor of the selected pair.
        /// </summary>
        public double VMLeftSIPerBit
        {
            // Left and right depend on the selected pair, so the same sensor can be reported here
            // as left or right depending on SensorsSelected.
            get { return MODEL.SENS.GetLeftSensorSIPerBitsRatio(MODEL.MEAS.SensorsSelected); }
        }
        public double VMRightSIPerBit
        {
            get { return MODEL.SENS.GetRightSensorSIPerBitsRatio(MODEL.MEAS.SensorsSelected); }
        }
        public double VMLeftSensorSIPBAngleShiftDegrees
        {
            // The selected pair's shift is fetched in radians and converted for display.
            get { return RadiansToDegrees(MODEL.SENS.GetLeftSensorSIPBAngleShift(MODEL.MEAS.SensorsSelected)); }
        }
        public double VMRightSensorSIPBAngleShiftDegrees
        {
            get { return RadiansToDegrees(MODEL.SENS.GetRightSensorSIPBAngleShift(MODEL.MEAS.SensorsSelected)); }
        }

        /// <summary>
        /// The known trial masses of the operator calibration, in the mass view unit, and their
        /// angles in degrees.
        /// </summary>
        public double VMLeftKnownMass
        {
            // The known mass is held in model units and shown in the mass view unit.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.LeftKnownMass, units.MassViewUnit); }
            set
            {
                try
                {
                    // Only positivity is checked, and it is checked on the view value before
                    // conversion.
                    ValidateIsPositive(value, "Known mass must be a positive value.");
                    // The value is converted with the mass view unit selected at the time of the
                    // edit.
                    MODEL.SENS.LeftKnownMass = Balancer.ViewModel.ViewUnits.ToModel(value, units.MassViewUnit);
                    NotifyPropertyChanged(() => VMLeftKnownMass);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public double VMRightKnownMass
        {
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.SENS.RightKnownMass, units.MassViewUnit); }
            set
            {
                try
                {
                    ValidateIsPositive(value, "Known mass must be a positive value.");
                    MODEL.SENS.RightKnownMass = Balancer.ViewModel.ViewUnits.ToModel(value, units.MassViewUnit);
                    NotifyPropertyChanged(() => VMRightKnownMass);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        /// <summary>
        /// The angle is typed in degrees and held by the model in radians, converted on each read
        /// and write.
        /// </summary>
        public double VMLeftKnownAngleDegrees
        {
            get { return RadiansToDegrees(MODEL.SENS.LeftKnownAngle); }
            set
            {
                try
                {
                    // The degree check throws on a refused angle, so the conversion and store
                    // below do not run and the model keeps its old angle.
                    ValidateIsDegrees(value);
                    // The model receives radians; 90 degrees is stored as about 1.5708.
                    MODEL.SENS.LeftKnownAngle = DegreesToRadians(value);
                    NotifyPropertyChanged(() => VMLeftKnownAngleDegrees);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }
        public double VMRightKnownAngleDegrees
        {
            get { return RadiansToDegrees(MODEL.SENS.RightKnownAngle); }
            set
            {
                try
                {
                    ValidateIsDegrees(value);
                    MODEL.SENS.RightKnownAngle = DegreesToRadians(value);
                    NotifyPropertyChanged(() => VMRightKnownAngleDegrees);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }

        /// <summary>
        /// The factory calibration flag is written without any check, then the change is raised.
        /// </summary>
        public bool VMFactoryCalibrationModeActive
        {
            get { return MODEL.SENS.FactoryCalibrationModeActive; }
            set
            {
                MODEL.SENS.FactoryCalibrationModeActive = value;
                NotifyPropertyChanged(() => VMFactoryCalibrationModeActive);
            }
        }
        public DAQBoardRevs VMDAQBoardRevLevel
        {
            get { return MODEL.SENS.DAQBoardRevLevel; }
            set
            {
                try
                {
                    // As with the signal board revisions, this is an enum value, so any value
                    // passed in is stored.
                    ValidateIsNotNull(value, "DAQ board revision is mandatory.");
                    MODEL.SENS.DAQBoardRevLevel = value;
                    NotifyPropertyChanged(() => VMDAQBoardRevLevel);
                }
                catch (Exception)
                {
                    // The validator has logged why the value was refused; the model keeps its value.
                }
            }
        }

        #endregion Sensor calibration

        // Computed outputs

        //
        // Function that sets Start Angle from Encoder, as called from left plane balance RotorAngle's Start box
        //
        public void VMLeftPlaneRotorSetStartAngleFromEncoder()
        {
            // These encoder-angle methods only forward to the balance calculation. Which angle is
            // read from the encoder and how it is stored is decided there.
            MODEL.MEAS.BalCalc.LeftPlaneRotorSetStartAngleFromEncoder();
        }

        //
        // Function that sets End Angle from Encoder, as called from left plane balance RotorAngle's End box
        //
        public void VMLeftPlaneRotorSetEndAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.LeftPlaneRotorSetEndAngleFromEncoder();
        }

        /// <summary>
        /// Clears the left plane angles in the balance calculation; this view model keeps no angle
        /// state of its own.
        /// </summary>
        public void VMLeftPlaneRotorClearAngles()
        {
            MODEL.MEAS.BalCalc.LeftPlaneRotorClearAngles();
        }

        public void VMRightPlaneRotorSetStartAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneRotorSetStartAngleFromEncoder();
        }

        /// <summary>
        /// The static balance start and end, like the plane ones, are set in separate calls, each
        /// taken from the encoder when its method runs.
        /// </summary>
        public void VMStaticBalanceRotorSetStartAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceRotorSetStartAngleFromEncoder();
        }

        public void VMStaticBalanceRotorSetEndAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceRotorSetEndAngleFromEncoder();
        }

        public void VMRightPlaneRotorSetEndAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneRotorSetEndAngleFromEncoder();
        }

        public void VMRightPlaneRotorClearAngles()
        {
            MODEL.MEAS.BalCalc.RightPlaneRotorClearAngles();
        }

        public void VMStaticBalanceRotorClearAngles()
        {
            MODEL.MEAS.BalCalc.StaticBalanceRotorClearAngles();
        }

        /// <summary>
        /// The unbalance rotate angle of each plane and the static balance is taken from the
        /// encoder by the balance calculation.
        /// </summary>
        public void VMLeftPlaneSetUBRotateAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.LeftPlaneSetUBRotateAngleFromEncoder();
        }

        public void VMRightPlaneSetUBRotateAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneSetUBRotateAngleFromEncoder();
        }

        public void VMStaticBalanceSetUBRotateAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceSetUBRotateAngleFromEncoder();
        }

        /// <summary>
        /// The hole angles are set one at a time, so a two-hole layout takes two calls, one for
        /// each hole.
        /// </summary>
        public void VMLeftPlaneSetOneHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.LeftPlaneSetOneHoleHoleOneAngleFromEncoder();
        }

        public void VMLeftPlaneSetTwoHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.LeftPlaneSetTwoHoleHoleOneAngleFromEncoder();
        }

        public void VMLeftPlaneSetTwoHoleHoleTwoAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.LeftPlaneSetTwoHoleHoleTwoAngleFromEncoder();
        }

        public void VMStaticBalanceSetOneHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceSetOneHoleHoleOneAngleFromEncoder();
        }

        public void VMStaticBalanceSetTwoHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceSetTwoHoleHoleOneAngleFromEncoder();
        }

        public void VMStaticBalanceSetTwoHoleHoleTwoAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.StaticBalanceSetTwoHoleHoleTwoAngleFromEncoder();
        }

        public void VMRightPlaneSetOneHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneSetOneHoleHoleOneAngleFromEncoder();
        }

        public void VMRightPlaneSetTwoHoleHoleOneAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneSetTwoHoleHoleOneAngleFromEncoder();
        }

        public void VMRightPlaneSetTwoHoleHoleTwoAngleFromEncoder()
        {
            MODEL.MEAS.BalCalc.RightPlaneSetTwoHoleHoleTwoAngleFromEncoder();
        }

        //
        // Function for Units Combobox
        //
        public void NotifyUnitsProperties()
        {
            // Only the three unit selector properties are raised. Values shown in a unit rely on
            // their own change notifications to be redrawn in the new unit.
            this.NotifyPropertyChanged(() => VMLengthViewUnits);
            this.NotifyPropertyChanged(() => VMMassViewUnits);
            this.NotifyPropertyChanged(() => VMForceViewUnits);
        }

        /// <summary>
        /// Starts a manual-RPM measurement through the model and then marks the view model as
        /// having measured.
        /// </summary>
        public void VMMakeManualRPMBalanceMeasurement()
        {
            logger.Debug("VM Starting measurement cycle:");
            // The flag below is set after this call returns, whether or not the measurement gave
            // usable data.
            MODEL.ModelCommandMakeManualRPMBalanceMeasurement();
            // Setting the flag first and raising VMCanZeroPartAngle second lets the view re-read
            // that property after the flag has changed.
            VMHaveMeasured = true;
            this.NotifyPropertyChanged(() => VMCanZeroPartAngle);
        }

        /// <summary>
        /// No measurement is started here; the call only writes an error to the log.
        /// </summary>
        public void VMMakeAutoRPMBalanceMeasurement()
        {
            logger.Error("Auto Measure not implemented yet");
        }

        /// <summary>
        /// Converts a plain model-unit length into the current length view unit.
        /// </summary>
        public double LengthViewUnitsFromModelUnits(double mu)
        {
            // The value is written into the shared scratch field _lengthUnitsTemp and read back
            // from it, so after each call the field holds the last value passed.
            _lengthUnitsTemp.ModelUnitsValue = mu;
            return Balancer.ViewModel.ViewUnits.ToView(_lengthUnitsTemp.ModelUnitsValue, units.LengthViewUnit);
        }

        /// <summary>
        /// Opens the manual with the program started by Provisional.StartProcess for the path,
        /// after choosing the manual from the balancer configuration.
        /// </summary>
        public void VMOpenUserManual()
        {
            string path = Provisional.BalancerAppLocation;
            // Only ControlConfig.Full selects the full manual; any other configuration opens the
            // other one.
            if (MODEL.Options.BalancerConfig == ControlConfig.Full)
                path += "\\Documentation\\FullBalancerManual.pdf";
            else 
                path += "\\Documentation\\ProBalManual.pdf";
            // The document is passed as the process path with empty arguments.
            Provisional.StartProcess(path,"");
        }
        /// <summary>
        /// The release notes are a fixed file under the Documentation folder of the application
        /// location.
        /// </summary>
        public void VMOpenReleaseNotes()
        {
            string path = Provisional.BalancerAppLocation;
            path += "\\Documentation\\ReleaseNotes.pdf";
            Provisional.StartProcess(path,"");
        }
        /// <summary>
        /// Opens Windows Explorer on the Measurements folder of the application location.
        /// </summary>
        public void VMOpenMeasurementsDir()
        {
            string path = Provisional.BalancerAppLocation;
            path += "\\Measurements\\";
            // "/n" asks Explorer for a new window and "/root," makes the given folder the root of
            // that window; the folder path follows the comma.
            Provisional.StartProcess("explorer.exe", "/n,/root," + path);
        }
        public void VMOpenLogsDir()
        {
            string path = Provisional.BalancerAppLocation;
            path += "\\Logs\\";
            Provisional.StartProcess("explorer.exe", "/n,/root," + path);
        }
        public void VMOpenReportsDir()
        {
            string path = Provisional.BalancerAppLocation;
            path += "\\Reports\\";
            Provisional.StartProcess("explorer.exe", "/n,/root," + path);
        }
        #region LeftPlanePredictedUnbalance
        /// <summary>
        /// The needle length starts at 30 and grows by 70 times the ratio of predicted to measured
        /// left plane moment, capped at anglePointerSolid. A predicted moment half the measured one
        /// gives 30 + 70 × 0.5 = 65.
        /// </summary>
        private double LeftPlanePredictedUBNeedleExtent()
        {
            // 30 is the length used when no ratio can be formed.
            double needleExtent = 30.0;
            // The ratio is formed only from data fit for calculation, and only when the measured
            // moment is not zero, since it is the divisor.
            if (MODEL.MEAS.MeasurementDataOKForCalcs && (MODEL.MEAS.BalCalc.LeftPlaneMomentVector.MomentUnit.ModelUnitsValue != 0.0))
            {
                // Math.Min keeps the needle no longer than anglePointerSolid even when the
                // predicted moment exceeds the measured one.
                needleExtent = Math.Min(anglePointerSolid, (30.0 + ((70 * MODEL.MEAS.BalCalc.LeftPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue) / (MODEL.MEAS.BalCalc.LeftPlaneMomentVector.MomentUnit.ModelUnitsValue))));
            }
            return needleExtent;
        }

        /// <summary>
        /// The right plane needle uses the same formula, with the right plane's predicted and
        /// measured moments.
        /// </summary>
        private double RightPlanePredictedUBNeedleExtent()
        {
            double needleExtent = 30.0;
            if (MODEL.MEAS.MeasurementDataOKForCalcs && (MODEL.MEAS.BalCalc.RightPlaneMomentVector.MomentUnit.ModelUnitsValue != 0.0))
            {
                needleExtent = Math.Min(anglePointerSolid, (30.0 + ((70 * MODEL.MEAS.BalCalc.RightPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue) / (MODEL.MEAS.BalCalc.RightPlaneMomentVector.MomentUnit.ModelUnitsValue))));
            }
            return needleExtent;
        }

        /// <summary>
        /// The static balance needle compares its predicted moment with the overall unbalance
        /// moment, again from a base of 30 and capped at anglePointerSolid.
        /// </summary>
        private double StaticBalancePredictedUBNeedleExtent()
        {
            double needleExtent = 30.0;
            // The unbalance moment is the divisor here, so a zero unbalance keeps the default
            // length.
            if (MODEL.MEAS.MeasurementDataOKForCalcs && (MODEL.MEAS.BalCalc.UnbalanceMomentVector.MomentUnit.ModelUnitsValue != 0.0))
            {
                needleExtent = Math.Min(anglePointerSolid, (30.0 + ((70 * MODEL.MEAS.BalCalc.StaticBalancePredictedUBMomentVector.MomentUnit.ModelUnitsValue) / (MODEL.MEAS.BalCalc.UnbalanceMomentVector.MomentUnit.ModelUnitsValue))));
            }
            return needleExtent;
        }

        /// <summary>
        /// Returns a pointer opacity that grows as the two angles come closer. The pointer is
        /// hidden above the RPM threshold.
        /// </summary>
        private double PointerOpacityFromAngleDelta(double A1, double A2)
        {
            // Above ShowAngleBelowRPMThreshold the opacity is 0, which hides the pointer while the
            // part spins faster than that.
            if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold) return 0.0;

            // The difference is the smaller angle between the two directions, from 0 to 180
            // degrees.
            double del = DeltaAngle(A1, A2);
            // Beyond 15 degrees the opacity is 0.25. From 0.5 to 15 degrees it falls linearly from
            // about 0.733 to 0.25, so 7.5 degrees gives 0.75 − 0.5 × 0.5 = 0.5. Below 0.5 degrees
            // it is 1. A NaN difference fails every comparison and reaches the final branch,
            // giving 0.25.
            if (del > 15)
                return 0.25;
            else if ((del >= 0.5) && (del <= 15))
                return 0.75 - 0.5 * (del / 15.0);
            else if (del < 0.5)
                return 1.0;
            else
                return 0.25;
        }

        /// <summary>
        /// Linear step from a toward b; t = 0 gives a and t = 1 gives b, and any t between gives a
        /// value between them.
        /// </summary>
        private byte Lerp(byte a, byte b, double t)
        {
            // In a checked block the cast to byte throws OverflowException when the result falls
            // outside 0 to 255, which a t outside 0 to 1 can cause.
            checked
            {
                // The sum is a double and the cast drops the fraction; from 0 to 255 at t = 0.5
                // the result is 127.5, stored as 127.
                return (byte)(a + (b - a) * t);
            }
        }

        /// <summary>
        /// Each channel, alpha included, is interpolated on its own with the same t.
        /// </summary>
        private Color Lerp(Color a, Color b, double t)
        {
            return new Color()
            {
                A = Lerp(a.A, b.A, t),
                R = Lerp(a.R, b.R, t),
                G = Lerp(a.G, b.G, t),
                B = Lerp(a.B, b.B, t)
            };
        }

        /// <summary>
        /// A new brush is built from the blended color, so neither input brush is changed.
        /// </summary>
        private SolidColorBrush Lerp(SolidColorBrush a, SolidColorBrush b, double t)
        {
            return new SolidColorBrush(Lerp(a.Color, b.Color, t));
        }

        /// <summary>
        /// Finds the unsigned angle between two directions given in degrees, from 0 to 180,
        /// whatever the order of the inputs.
        /// </summary>
        private double DeltaAngle(double A1, double A2)
        {
            double deltaAngle;
            double RA1, RA2;

            // Both angles are folded into range before conversion, so negative inputs down to
            // -FullTurnDegrees are accepted.
            RA1 = DegreesToRadians((A1 + FullTurnDegrees) % FullTurnDegrees);
            RA2 = DegreesToRadians((A2 + FullTurnDegrees) % FullTurnDegrees);

            // cos(A1)cos(A2) + sin(A1)sin(A2) equals cos(A1 − A2), and Acos returns 0 to π, so the
            // result is the smaller separation. For 350 and 10 degrees it gives cos(340°) =
            // cos(20°), hence 20.
            deltaAngle = RadiansToDegrees(Math.Acos(Math.Cos(RA1) * Math.Cos(RA2) + Math.Sin(RA1) * Math.Sin(RA2)));

            return deltaAngle;
        }
        #endregion
        #region TEST VM Properties

        //
        // DAQ TEST Inputs
        //

        public bool VMTESTDAQPolling
        {
            // DAQ polling is read from and written to DaqStatus, not the model.
            get
            {
                return DaqStatus.IsPolling;
            }
            set
            {
                // The status is written, and the change raised, only when the value actually
                // changes.
                if (value != DaqStatus.IsPolling)
                {
                    DaqStatus.IsPolling = value;
                    this.NotifyPropertyChanged(() => VMTESTDAQPolling);
                }
            }
        }

        /// <summary>
        /// Switches the model's logging of the polled DAQ inputs; the value is held by the model.
        /// </summary>
        public bool VMDAQPollInputsLogging
        {
            get
            {
                return MODEL.TickDAQPollInputsLogging;
            }
            set
            {
                // A repeated value does nothing, so no change is raised for it.
                if (value != MODEL.TickDAQPollInputsLogging)
                {
                    MODEL.TickDAQPollInputsLogging = value;
                    this.NotifyPropertyChanged(() => VMDAQPollInputsLogging);
                }
            }
        }

        /// <summary>
        /// A test setter that writes the part RPM straight into the model, bypassing the encoder.
        /// </summary>
        public double VMTESTEncoderRPM
        {
            set
            {
                // The old RPM is captured so the catch can restore it if a check throws.
                double oldValue = MODEL.PART.RPM; // problem b/c VMPartRPM is readonly

                try
                {
                    ValidateIsNotNull(value, "part RPM can not be null");
                    ValidateIsPositive(value, "RPM must be positive");

                    // Stored only after the positive check passes, so zero or a negative RPM is
                    // refused.
                    MODEL.PART.RPM = value;
                    // VMPartRPM reads the same model value, so its change is raised too and both
                    // readouts update.
                    this.NotifyPropertyChanged(() => VMPartRPM);
                    this.NotifyPropertyChanged(() => VMTESTEncoderRPM);
                }
                catch (Exception)
                {
                    MODEL.PART.RPM = oldValue;
                }
            }
            get
            {
                return MODEL.PART.RPM;
            }
        }

        /// <summary>
        /// The encoder resolution is kept only in this view model until
        /// VMDAQTESTCommandSetDAQConfig sends it to the DAQ.
        /// </summary>
        public int VMTESTEncoderResolutionInput
        {
            set
            {
                // The previous value is kept so a refused entry leaves the field unchanged.
                int oldValue = _encoderResolutionInput;

                try
                {
                    ValidateIsNotNull(value, "part RPM can not be null");
                    ValidateIsPositive(value, "RPM must be positive");

                    _encoderResolutionInput = value;
                    this.NotifyPropertyChanged(() => VMTESTEncoderResolutionInput);
                }
                catch (Exception)
                {
                    _encoderResolutionInput = oldValue;
                }
            }
            get
            {
                return _encoderResolutionInput;
            }
        }
        /// <summary>
        /// The sensor pair comes from three flags checked in a fixed order: 1 and 2, then 2 and 3,
        /// then 1 and 3.
        /// </summary>
        public SensorSets VMTESTMeasurementSensorsInput
        {
            get
            {
                // If more than one flag is set, the first in this order wins.
                if (_s1S2Checked)
                    return SensorSets.SensorsOneAndTwo;
                else if (_s2S3Checked)
                    return SensorSets.SensorsTwoAndThree;
                else if (_s1S3Checked)
                    return SensorSets.SensorsOneAndThree;

                // With no flag set the pair is sensors 1 and 2, the same as when its own flag is
                // set.
                return SensorSets.SensorsOneAndTwo;
            }
        }
        /// <summary>
        /// Maps the four mode flags to a measurement mode, checked from mode 1 to mode 4, so the
        /// lowest checked mode wins.
        /// </summary>
        public MeasurementModes VMMeasurementModeInput
        {
            get
            {
                // With no mode flag set, the same mode as mode 1 is returned at the end.
                if (_mode1Checked) return MeasurementModes.EncoderOnPartNoIndex;
                else if (_mode2Checked) return MeasurementModes.EncoderOnPartWithIndex;
                else if (_mode3Checked) return MeasurementModes.EncoderOnMotorIndexOnPart;
                else if (_mode4Checked) return MeasurementModes.IndexOnlyOnPart;

                return MeasurementModes.EncoderOnPartNoIndex;
            }
        }
        /// <summary>
        /// Run and stop are backed by the single _motorRunInput flag, so they are always opposites.
        /// </summary>
        public bool VMTESTMotorRunInputChecked
        {
            get
            {
                return _motorRunInput;
            }
            set
            {
                // All three views of the flag are raised, so both option buttons and the read-only
                // value update together.
                _motorRunInput = value;
                this.NotifyPropertyChanged(() => VMTESTMotorRunInputChecked);
                this.NotifyPropertyChanged(() => VMTESTMotorStopInputChecked);
                this.NotifyPropertyChanged(() => VMTESTMotorRunInput);
            }
        }
        /// <summary>
        /// Setting stop to true clears the run flag, and setting it to false sets the run flag.
        /// </summary>
        public bool VMTESTMotorStopInputChecked
        {
            get
            {
                return !_motorRunInput;
            }
            set
            {
                // The value is inverted because this property shows the opposite of
                // _motorRunInput.
                _motorRunInput = !value;
                this.NotifyPropertyChanged(() => VMTESTMotorRunInputChecked);
                this.NotifyPropertyChanged(() => VMTESTMotorStopInputChecked);
                this.NotifyPropertyChanged(() => VMTESTMotorRunInput);
            }
        }
        /// <summary>
        /// A read-only view of the run flag, raised by both option setters above.
        /// </summary>
        public bool VMTESTMotorRunInput
        {
            get
            {
                return _motorRunInput;
            }
        }
        public bool VMTESTMotorForwardInput { get { return _motorForwardInput; } }
        /// <summary>
        /// Forward and reverse share _motorForwardInput in the same way as run and stop.
        /// </summary>
        public bool VMTESTMotorForwardInputChecked
        {
            get
            {
                return _motorForwardInput;
            }
            set
            {
                _motorForwardInput = value;
                this.NotifyPropertyChanged(() => VMTESTMotorForwardInputChecked);
            }
        }
        /// <summary>
        /// Reverse reads as the opposite of the forward flag.
        /// </summary>
        public bool VMTESTMotorReverseInputChecked
        {
            get
            {
                return !_motorForwardInput;
            }
            set
            {
                // This setter raises only its own change.
                _motorForwardInput = !value;
                this.NotifyPropertyChanged(() => VMTESTMotorReverseInputChecked);
            }
        }
        /// <summary>
        /// The VFD output level is held as a whole percentage, accepted only from 0 to 100.
        /// </summary>
        public int VMTESTVFDOutputLevelInput
        {
            set
            {
                int oldValue = _vFDOutputLevelInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    // Both ends are accepted, so 0 and 100 are valid and 101 is refused, leaving
                    // the old level.
                    ValidateWithinRange(value, 0, 100, "VFD output level must be 0-100%");

                    _vFDOutputLevelInput = value;
                    this.NotifyPropertyChanged(() => VMTESTVFDOutputLevelInput);
                }
                catch (Exception)
                {
                    _vFDOutputLevelInput = oldValue;
                }
            }
            get
            {
                return _vFDOutputLevelInput;
            }
        }
        public bool VMTESTSetOut1Input
        {
            get
            {
                return _setOut1TESTInput;
            }
            set
            {
                _setOut1TESTInput = value;
                this.NotifyPropertyChanged(() => VMTESTSetOut1Input);
            }
        }
        public bool VMTESTSetOut2Input
        {
            get
            {
                return _setOut2TESTInput;
            }
            set
            {
                _setOut2TESTInput = value;
                this.NotifyPropertyChanged(() => VMTESTSetOut2Input);
            }
        }
        public bool VMTESTSetOut3Input
        {
            get
            {
                return _setOut3TESTInput;
            }
            set
            {
                _setOut3TESTInput = value;
                this.NotifyPropertyChanged(() => VMTESTSetOut3Input);
            }
        }
        /// <summary>
        /// The timeout and the threshold and count inputs below are kept in view model members and
        /// sent with the DAQ configuration command.
        /// </summary>
        public double VMTESTMeasurementTimeoutInput
        {
            set
            {
                // Each of these setters keeps the old value so the catch can put it back when a
                // check refuses the new one.
                double oldValue = TESTMeasurementTimeoutInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    ValidateIsPositive(value, "Timeout value must be positive");

                    TESTMeasurementTimeoutInput = value;
                    this.NotifyPropertyChanged(() => VMTESTMeasurementTimeoutInput);
                }
                catch (Exception)
                {
                    TESTMeasurementTimeoutInput = oldValue;
                }
            }
            get
            {
                return TESTMeasurementTimeoutInput;
            }
        }
        /// <summary>
        /// The maximum RPM threshold must be positive; nothing here compares it with the minimum
        /// threshold.
        /// </summary>
        public int VMTESTMeasurementMaxRPMThresholdInput
        {
            set
            {
                int oldValue = TESTMeasurementMaxRPMThresholdInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    ValidateIsPositive(value, "Timeout value must be positive");

                    TESTMeasurementMaxRPMThresholdInput = value;
                    this.NotifyPropertyChanged(() => VMTESTMeasurementMaxRPMThresholdInput);
                }
                catch (Exception)
                {
                    TESTMeasurementMaxRPMThresholdInput = oldValue;
                }
            }
            get
            {
                return TESTMeasurementMaxRPMThresholdInput;
            }
        }
        /// <summary>
        /// The minimum RPM threshold only has to be positive to be accepted.
        /// </summary>
        public int VMTESTMeasurementMinRPMThresholdInput
        {
            set
            {
                int oldValue = TESTMeasurementMinRPMThresholdInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    ValidateIsPositive(value, "Timeout value must be positive");

                    TESTMeasurementMinRPMThresholdInput = value;
                    this.NotifyPropertyChanged(() => VMTESTMeasurementMinRPMThresholdInput);
                }
                catch (Exception)
                {
                    TESTMeasurementMinRPMThresholdInput = oldValue;
                }
            }
            get
            {
                return TESTMeasurementMinRPMThresholdInput;
            }
        }
        /// <summary>
        /// The revolution count must be positive and is raised to at least 2.
        /// </summary>
        public int VMTESTMeasurementRevolutionsInput
        {
            set
            {
                int oldValue = TESTMeasurementRevolutionsInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    ValidateIsPositive(value, "Timeout value must be positive");
                    // A count of 1 passes the positive check and is stored as 2, so the stored
                    // value and the property always read 2 or more.
                    if (value < 2) value = 2;

                    TESTMeasurementRevolutionsInput = value;
                    this.NotifyPropertyChanged(() => VMTESTMeasurementRevolutionsInput);
                }
                catch (Exception)
                {
                    TESTMeasurementRevolutionsInput = oldValue;
                }
            }
            get
            {
                return TESTMeasurementRevolutionsInput;
            }
        }
        /// <summary>
        /// Samples per revolution must be a positive whole number to be stored.
        /// </summary>
        public int VMTESTMeasurementIndexSamplesPerRevInput
        {
            set
            {
                int oldValue = TESTMeasurementIndexSamplesPerRevInput;

                try
                {
                    ValidateIsNotNull(value, "Input value can not be missing");
                    ValidateIsPositive(value, "Timeout value must be positive");

                    TESTMeasurementIndexSamplesPerRevInput = value;
                    this.NotifyPropertyChanged(() => VMTESTMeasurementIndexSamplesPerRevInput);
                }
                catch (Exception)
                {
                    TESTMeasurementIndexSamplesPerRevInput = oldValue;
                }
            }
            get
            {
                return TESTMeasurementIndexSamplesPerRevInput;
            }
        }

        //
        // DAQ TEST Commands
        //

        public void VMDAQTESTCommandSetDAQConfig()
        {
            // Sends the DAQ configuration built from the current test inputs in one command.
            logger.Debug("VM Sending DAQ SetDAQConfig Cmd:");
            // Each argument is read through its property at call time. Flags and fields changed
            // since the last send are included, and the sensor pair and mode fall back to their
            // defaults when no option is set.
            MODEL.DAQCommandSetDAQConfig(
                VMMeasurementModeInput,
                VMTESTEncoderResolutionInput,
                VMTESTEncoderDirectionInput,
                VMTESTMeasurementMinRPMThresholdInput,
                VMTESTMeasurementMaxRPMThresholdInput,
                VMTESTMeasurementRevolutionsInput,
                VMTESTMeasurementSensorsInput,
                VMTESTMeasurementIndexSamplesPerRevInput,
                VMTESTMeasurementTimeoutInput);
        }

        /// <summary>
        /// This and the following DAQ commands write a debug line and forward to the matching model
        /// command.
        /// </summary>
        public void VMDAQCommandGetDAQConfig()
        {
            logger.Debug("VM Sending DAQ GetDAQConfig Cmd:");
            MODEL.DAQCommandGetDAQConfig();
        }
        public void VMDAQCommandMeasurePositionResolution()
        {
            logger.Debug("VM Sending DAQ MeasurePositionResolutionCmd Cmd:");
            MODEL.DAQCommandMeasurePositionResolution();
        }
        /// <summary>
        /// Starts a DAQ measurement with whatever configuration the DAQ currently holds.
        /// </summary>
        public void VMDAQCommandStartMeasurement()
        {
            logger.Debug("VM Sending DAQ StartMeasurement Cmd:");
            MODEL.DAQCommandStartMeasurement();
        }
        public void VMDAQCommandGetMeasurementStatus()
        {
            logger.Debug("VM Sending DAQ GetMeasurementStatus Cmd:");
            MODEL.DAQCommandGetMeasurementStatus();
        }
        public void VMDAQCommandAbortMeasurement()
        {
            logger.Debug("VM Sending DAQ GetMeasurementStatus Cmd:");
            MODEL.DAQCommandAbortMeasurement();
        }
        public void VMDAQCommandGetMeasurementCommonData()
        {
            logger.Debug("VM Sending DAQ GetMeasurementCommonData Cmd");
            MODEL.DAQCommandGetMeasurementCommonData();
        }
        public void VMDAQCommandGetMeasurementData()
        {
            logger.Debug("VM Sending DAQ GetMeasurementData Cmd");
            MODEL.DAQCommandGetMeasurementData();
        }
        /// <summary>
        /// Requests one revolution's data record by its number; the record number is written into
        /// the debug line.
        /// </summary>
        private void VMDAQCommandGetMeasurementRevolutionDataRecord(int rev)
        {
            logger.Debug("VM Sending DAQ GetMeasurementRevolutionData Cmd for record {0}", rev);
            MODEL.DAQCommandGetMeasurementRevolutionDataRecord(rev);
        }
        /// <summary>
        /// Asks the model for a single sensor sample.
        /// </summary>
        public void VMDAQCommandGetSensorSample()
        {
            logger.Debug("VM Sending DAQ GetSensorSample Cmd:");
            MODEL.DAQCommandGetSensorSample();
        }
        public void VMDAQCommandGetEncoderCount()
        {
            logger.Debug("VM Sending DAQ GetEncoderCount Cmd:");
            MODEL.DAQCommandGetEncoderCount();
        }
        /// <summary>
        /// Asks the model to zero the encoder count.
        /// </summary>
        public void VMDAQCommandSetEncoderZero()
        {
            logger.Debug("VM Sending DAQ SetEncoderZero Cmd:");
            MODEL.DAQCommandSetEncoderZero();
        }
        /// <summary>
        /// Asks the model for the VFD output values; what is done with the reply is up to the
        /// model.
        /// </summary>
        public void VMDAQCommandGetVFDOutputs()
        {
            logger.Debug("VM Sending DAQ GetVFDOutputs Cmd:");
            MODEL.DAQCommandGetVFDOutputs();
        }
        #endregion
    }
}
