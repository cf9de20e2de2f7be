/*
 * Relays change notifications from the model's measurement, measurement-data, switch and sensor
 * objects to this view model's own properties, so that bound views read them again. Each handler
 * compares the incoming property name against names taken from model members. It raises
 * NotifyPropertyChanged for every view-model property that draws on that member, then returns at
 * the first match. Some names are matched and dropped with no notification. Any other non-null
 * name falls through to a logged warning. The handlers keep no state of their own, and none of
 * them reads the sender argument, so the same name from any subscribed source has the same effect.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;

using NLog;
using Utilities;

namespace Balancer
{
    partial class LegacyViewModel
    {

        /// <summary>
        /// Handles names raised by MODEL.MEAS. The tests run top to bottom and each matching block
        /// returns, so a name is forwarded at most once. The lambdas refer to the model members in
        /// code, so renaming a member through refactoring also updates the comparison.
        /// </summary>
        private void MEASPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null name is dropped without forwarding anything. In the usual
            // INotifyPropertyChanged convention, null means all properties changed. An empty
            // string is not caught here, so it ends at the warning below.
            if (e.PropertyName == null) { return; }

            // These three names are matched only so they do not reach the warning at the end. No
            // view-model property is refreshed for them.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.StartRPM)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MinRPM)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MaxRPM)) { return; }

            // From here each model member maps one-to-one to a single view-model property, apart
            // from the blocks that raise several.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MaxRPMThreshold)) { NotifyPropertyChanged(() => VMMeasurementMaxRPMThreshold); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MinRPMThreshold)) { NotifyPropertyChanged(() => VMMeasurementMinRPMThreshold); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.IndexSamplesPerRev)) { NotifyPropertyChanged(() => VMMeasurementIndexSamplesPerRev); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.SingleSampleS1)) { NotifyPropertyChanged(() => VMS1SingleSampleValue); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.SingleSampleS2)) { NotifyPropertyChanged(() => VMS2SingleSampleValue); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.SingleSampleS3)) { NotifyPropertyChanged(() => VMS3SingleSampleValue); return; }

            // Three model flags feed VMMeasurementStatus: MeasurementInProgress here, and
            // CalculatingBalance and LoadingRevData further down. A change to any one of them
            // raises the status again.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MeasurementInProgress)) { NotifyPropertyChanged(() => VMMeasurementStatus); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MeasurementPercent)) { NotifyPropertyChanged(() => VMMeasurementPercent); return; }
            // A new revolution count raises both the count and the quality property, so the screen
            // re-reads both.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MeasurementRevs)) {
                NotifyPropertyChanged(() => VMMeasurementRevolutions);
                NotifyPropertyChanged(() => VMMeasurementQuality);      //-can change quality
                return; 
            }

            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MeasurementTimeout)) { NotifyPropertyChanged(() => VMMeasurementTimeout); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MeasurementTag)) { NotifyPropertyChanged(() => VMMeasurementTag); return; }

            // VMCalibrationRPM is also raised by the data handler when it sees the name
            // "CalibrationRPM", so either source refreshes the same display.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.CalibrationRpm)) { NotifyPropertyChanged(() => VMCalibrationRPM); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.CalculatingBalance)) { NotifyPropertyChanged(() => VMMeasurementStatus); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.LoadingRevData)) { NotifyPropertyChanged(() => VMMeasurementStatus); return; }

            // A change in the selected sensors touches every property that depends on which
            // sensors are in use: spacing and its units, the plane scale, and the plane offsets
            // from the outer sensors.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.SensorsSelected)) { 
                NotifyPropertyChanged(() => VMMeasurementSensors);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacingUnitsString);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacing);
                NotifyPropertyChanged(() => VMPlaneLocationsScaleMagnitude);
                NotifyPropertyChanged(() => VMLeftPlaneOffsetFromLeftSensor);
                NotifyPropertyChanged(() => VMRightPlaneOffsetFromRightSensor);

                // The left and right SI-per-bit values and their angle shifts also depend on which
                // sensors are selected, so they are raised with the layout values.
                NotifyPropertyChanged(() => VMLeftSIPerBit);
                NotifyPropertyChanged(() => VMRightSIPerBit);
                NotifyPropertyChanged(() => VMLeftSensorSIPBAngleShiftDegrees);
                NotifyPropertyChanged(() => VMRightSensorSIPBAngleShiftDegrees);

                return;
            }

            // Reached only by a non-null name that matched none of the tests above. The name is
            // written into the NLog message through the {0} placeholder.
            logger.Warn("UNHANDLED VM Meas {0} event.", e.PropertyName);
        }

        /// <summary>
        /// Handles names raised by MODEL.MEAS.MData, and is public, unlike the other three
        /// handlers. Each branch returns, so the else-if chain behaves the same as the separate ifs
        /// used elsewhere.
        /// </summary>
        public void MDataPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same null guard as the measurement handler. Empty names also fall through to the
            // warning.
            if (e.PropertyName == null) { return; }

            // These eight data members raise nothing on screen. They are listed so they are not
            // reported as unhandled.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.SamplePeriod)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.SensorsUsed)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.IndexTargetSamplesPerRev)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.EncoderResolution)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.SensorsUsedString)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.MeasurementMode)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.GoodMeasurement)) { return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.StartRPM)) { return; }

            // A change to the combined left/right vectors refreshes the most properties. For each
            // side it raises the bit-force magnitude, units, angle and angle string, the gauge
            // marker angle, the moment magnitude, its string and units, the measured angle, and
            // the gauge pointer opacity.
            if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.LRSensorOperatorCalibratedSIMomentVectors)) {
                NotifyPropertyChanged(() => VMLeftSensorVectorBitForceMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorVectorBitForceUnits);
                NotifyPropertyChanged(() => VMLeftSensorVectorBitForceAngleDegrees);
                NotifyPropertyChanged(() => VMLeftSensorVectorBitForceAngleDegreesString);
                NotifyPropertyChanged(() => VMGaugeLeftSensorMarkerAngleDegrees);

                NotifyPropertyChanged(() => VMRightSensorVectorBitForceMagnitude);
                NotifyPropertyChanged(() => VMRightSensorVectorBitForceUnits);
                NotifyPropertyChanged(() => VMRightSensorVectorBitForceAngleDegrees);
                NotifyPropertyChanged(() => VMRightSensorVectorBitForceAngleDegreesString);
                NotifyPropertyChanged(() => VMGaugeRightSensorMarkerAngleDegrees);

                NotifyPropertyChanged(() => VMLeftSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorMagnitudeString);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorUnits);
                NotifyPropertyChanged(() => VMLeftMeasuredMomentAngleDegrees);

                NotifyPropertyChanged(() => VMRightSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorMagnitudeString);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorUnits);
                NotifyPropertyChanged(() => VMRightMeasuredMomentAngleDegrees);

                NotifyPropertyChanged(() => VMLeftSensorGaugePartAnglePointerOpacity);
                NotifyPropertyChanged(() => VMRightSensorGaugePartAnglePointerOpacity);                

                return;
            }
            else if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector)) {
                // A left-only vector change refreshes just the left moment properties and pointer
                // opacity. The bit-force and gauge-marker properties raised in the combined block
                // above are not raised here.
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorMagnitudeString);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorUnits);
                NotifyPropertyChanged(() => VMLeftMeasuredMomentAngleDegrees);

                NotifyPropertyChanged(() => VMLeftSensorGaugePartAnglePointerOpacity);
                return;
            }
            else if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.RightSensorOperatorCalibratedSIMomentVector)) {

                // Mirrors the left-only branch for the right sensor. It raises the four right
                // moment properties and the right pointer opacity.
                NotifyPropertyChanged(() => VMRightSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorMagnitudeString);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorUnits);
                NotifyPropertyChanged(() => VMRightMeasuredMomentAngleDegrees);
                
                NotifyPropertyChanged(() => VMRightSensorGaugePartAnglePointerOpacity);
                return;
            }

            else if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.AverageRPM)) { NotifyPropertyChanged(() => VMLastMeasurementAvgRPM); return; }
            else if (e.PropertyName == "CalibrationRPM") { NotifyPropertyChanged(() => VMCalibrationRPM); return; }
            else if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.MinRPM)) { NotifyPropertyChanged(() => VMLastMeasurementMinRPM); return; }        //-last measurement viewmodels
            else if (e.PropertyName == PropertyNameString(() => MODEL.MEAS.MData.MaxRPM)) { NotifyPropertyChanged(() => VMLastMeasurementMaxRPM); return; }

            // The average, minimum and maximum RPM branches above each feed one last-measurement
            // property. "CalibrationRPM" is compared as a literal string rather than through a
            // member lambda.
            logger.Warn("UNHANDLED VM MData {0} event.", e.PropertyName);
        }

        /// <summary>
        /// Handles names from the switch source. The first test takes its name from a member of
        /// MODEL.VFD and the second from MODEL.SWITCH. Only the name string is compared.
        /// </summary>
        private void SWITCHPropertyChangedHandler(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null) { return; }

            // One control-source flag drives two view-model properties, the DAQ-control and
            // manual-control states, so both are raised together.
            if (e.PropertyName == PropertyNameString(() => MODEL.VFD.MotorUnderDAQControl)) { NotifyPropertyChanged(() => VMVFDDAQControl); NotifyPropertyChanged(() => VMVFDManualControl); return; }
            // An emergency-stop change refreshes the stop indicator, whether user controls are
            // enabled, and whether the part angle can be zeroed.
            if (e.PropertyName == PropertyNameString(() => MODEL.SWITCH.EStopActive)) { 
                NotifyPropertyChanged(() => VMEStopActive); 
                NotifyPropertyChanged(() => VMUserControlsEnabled);
                NotifyPropertyChanged(() => VMCanZeroPartAngle);    //-refind VM result
                return; 
            }
            // Any other non-null name raised to this handler is only logged. Nothing is forwarded.
            logger.Warn("UNHANDLED VM Switch {0} event.", e.PropertyName);
        }

        /// <summary>
        /// Passes calibration and sensor setting changes to the screen. Names come from the
        /// sensor object's members. Every block returns, and unknown names are logged as
        /// warnings.
        /// </summary>
        private void SENSPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Empty names are not caught here and reach the warning at the end.
            if (e.PropertyName == null) { return; }

            // Sensor locations and offsets each map one-to-one to a view-model property with the
            // same sensor number.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1Location)) { NotifyPropertyChanged(() => VMSensor1Location); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2Location)) { NotifyPropertyChanged(() => VMSensor2Location); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3Location)) { NotifyPropertyChanged(() => VMSensor3Location); return; }
                      
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1Offset)) { NotifyPropertyChanged(() => VMSensor1Offset); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2Offset)) { NotifyPropertyChanged(() => VMSensor2Offset); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3Offset)) { NotifyPropertyChanged(() => VMSensor3Offset); return; }

            // These three names are compared as literal strings. A change to any sensor's
            // calibration RPM raises both the left and right SI-per-bit values and the plane and
            // sensor moment properties. The handler does not work out which sensor sits on which
            // side.
            if (e.PropertyName == "Sensor1CalibrationRPM" || e.PropertyName == "Sensor2CalibrationRPM" || e.PropertyName == "Sensor3CalibrationRPM") {

                NotifyPropertyChanged(() => VMLeftSIPerBit);
                NotifyPropertyChanged(() => VMRightSIPerBit);
                NotifyPropertyChanged(() => VMLeftPlaneMomentVectorString);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorMomentVectorUnits);
                NotifyPropertyChanged(() => VMRightPlaneMomentVectorString);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorMagnitude);
                NotifyPropertyChanged(() => VMRightSensorMomentVectorUnits);
                return;
            }

            ///-in which case, update all VMs that rely only on sipb magnitude and angle ratio calculations 
            if (e.PropertyName == "LRSensorsSIPerBitRatio") {

                // Unlike the calibration-RPM block, this one raises no moment-vector properties.
                // It raises the left/right SI-per-bit values and angle shifts, plus the angle
                // shift of each numbered sensor.
                NotifyPropertyChanged(() => VMLeftSIPerBit);
                NotifyPropertyChanged(() => VMRightSIPerBit);
                NotifyPropertyChanged(() => VMLeftSensorSIPBAngleShiftDegrees);
                NotifyPropertyChanged(() => VMRightSensorSIPBAngleShiftDegrees);
                NotifyPropertyChanged(() => VMSensor1SIPBAngleShiftDegrees);     //-in calibration diagram
                NotifyPropertyChanged(() => VMSensor2SIPBAngleShiftDegrees);     //-in calibration diagram
                NotifyPropertyChanged(() => VMSensor3SIPBAngleShiftDegrees);     //-in calibration diagram
                return;
            }

            // A magnitude calibration change on any of the three sensors raises the same seven
            // properties as the ratio block above. A change to one sensor therefore refreshes all
            // of them.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1MagnitudeCalibrationSIPB) || e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2MagnitudeCalibrationSIPB) || e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3MagnitudeCalibrationSIPB)) {

                NotifyPropertyChanged(() => VMLeftSIPerBit);
                NotifyPropertyChanged(() => VMRightSIPerBit);
                NotifyPropertyChanged(() => VMLeftSensorSIPBAngleShiftDegrees);
                NotifyPropertyChanged(() => VMRightSensorSIPBAngleShiftDegrees);
                NotifyPropertyChanged(() => VMSensor1SIPBAngleShiftDegrees);     //-in calibration diagram
                NotifyPropertyChanged(() => VMSensor2SIPBAngleShiftDegrees);     //-in calibration diagram
                NotifyPropertyChanged(() => VMSensor3SIPBAngleShiftDegrees);     //-in calibration diagram
                return;
            }
            // Each model angle shift maps to the view-model property with the Degrees suffix, for
            // the left and right sides and for each numbered sensor.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.LeftSensorSIPBAngleShift)) { NotifyPropertyChanged(() => VMLeftSensorSIPBAngleShiftDegrees); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.RightSensorSIPBAngleShift)) { NotifyPropertyChanged(() => VMRightSensorSIPBAngleShiftDegrees); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1SIPBAngleShift)) { NotifyPropertyChanged(() => VMSensor1SIPBAngleShiftDegrees); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2SIPBAngleShift)) { NotifyPropertyChanged(() => VMSensor2SIPBAngleShiftDegrees); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3SIPBAngleShift)) { NotifyPropertyChanged(() => VMSensor3SIPBAngleShiftDegrees); return; }

            ///-in which case, update all VMs that draw on these values
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1To2Spacing)) {
                // Each of the three spacing blocks raises its own spacing property and then the
                // same seven shared properties. These are the current spacing, its units, the
                // scale magnitude, and the four scale positions of the sensors and planes.
                NotifyPropertyChanged(() => VMSensor1To2Spacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacingUnitsString);
                NotifyPropertyChanged(() => VMPlaneLocationsScaleMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorScalePosition);
                NotifyPropertyChanged(() => VMRightSensorScalePosition);
                NotifyPropertyChanged(() => VMLeftPlaneScalePosition);
                NotifyPropertyChanged(() => VMRightPlaneScalePosition);
                return;
            }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2To3Spacing)) {
                NotifyPropertyChanged(() => VMSensor2To3Spacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacingUnitsString);
                NotifyPropertyChanged(() => VMPlaneLocationsScaleMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorScalePosition);
                NotifyPropertyChanged(() => VMRightSensorScalePosition);
                NotifyPropertyChanged(() => VMLeftPlaneScalePosition);
                NotifyPropertyChanged(() => VMRightPlaneScalePosition);
                return;
            }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1To3Spacing)) {
                NotifyPropertyChanged(() => VMSensor1To3Spacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacing);
                NotifyPropertyChanged(() => VMCurrentSensorSetSpacingUnitsString);
                NotifyPropertyChanged(() => VMPlaneLocationsScaleMagnitude);
                NotifyPropertyChanged(() => VMLeftSensorScalePosition);
                NotifyPropertyChanged(() => VMRightSensorScalePosition);
                NotifyPropertyChanged(() => VMLeftPlaneScalePosition);
                NotifyPropertyChanged(() => VMRightPlaneScalePosition);
                return;
            }

            // The MC coefficients, indexed 0 to 3 for each of the three sensors, each map
            // one-to-one to the view-model property of the same name.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1MC0)) { NotifyPropertyChanged(() => VMSensor1MC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1MC1)) { NotifyPropertyChanged(() => VMSensor1MC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1MC2)) { NotifyPropertyChanged(() => VMSensor1MC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1MC3)) { NotifyPropertyChanged(() => VMSensor1MC3); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2MC0)) { NotifyPropertyChanged(() => VMSensor2MC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2MC1)) { NotifyPropertyChanged(() => VMSensor2MC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2MC2)) { NotifyPropertyChanged(() => VMSensor2MC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2MC3)) { NotifyPropertyChanged(() => VMSensor2MC3); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3MC0)) { NotifyPropertyChanged(() => VMSensor3MC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3MC1)) { NotifyPropertyChanged(() => VMSensor3MC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3MC2)) { NotifyPropertyChanged(() => VMSensor3MC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3MC3)) { NotifyPropertyChanged(() => VMSensor3MC3); return; }

            // The AC coefficients follow the same one-to-one pattern as the MC ones, again 0 to 3
            // per sensor.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1AC0)) { NotifyPropertyChanged(() => VMSensor1AC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1AC1)) { NotifyPropertyChanged(() => VMSensor1AC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1AC2)) { NotifyPropertyChanged(() => VMSensor1AC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1AC3)) { NotifyPropertyChanged(() => VMSensor1AC3); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2AC0)) { NotifyPropertyChanged(() => VMSensor2AC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2AC1)) { NotifyPropertyChanged(() => VMSensor2AC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2AC2)) { NotifyPropertyChanged(() => VMSensor2AC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2AC3)) { NotifyPropertyChanged(() => VMSensor2AC3); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3AC0)) { NotifyPropertyChanged(() => VMSensor3AC0); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3AC1)) { NotifyPropertyChanged(() => VMSensor3AC1); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3AC2)) { NotifyPropertyChanged(() => VMSensor3AC2); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3AC3)) { NotifyPropertyChanged(() => VMSensor3AC3); return; }

            // The known masses map to properties of the same name. The known angles map to the
            // Degrees variants of their view-model properties.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.LeftKnownMass)) { NotifyPropertyChanged(() => VMLeftKnownMass); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.RightKnownMass)) { NotifyPropertyChanged(() => VMRightKnownMass); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.LeftKnownAngle)) { NotifyPropertyChanged(() => VMLeftKnownAngleDegrees); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.RightKnownAngle)) { NotifyPropertyChanged(() => VMRightKnownAngleDegrees); return; }

            // The calibration state and factory-mode flags each raise a single view-model flag.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.SensorsCalibrated)) { NotifyPropertyChanged(() => VMCalibrated); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.FactoryCalibrationModeActive)) { NotifyPropertyChanged(() => VMFactoryCalibrationModeActive); return; }

            // Board revision levels for the three signal boards and the DAQ board are forwarded
            // one-to-one.
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor1SignalBoardRevLevel)) { NotifyPropertyChanged(() => VMSensor1SignalBoardRevLevel); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor2SignalBoardRevLevel)) { NotifyPropertyChanged(() => VMSensor2SignalBoardRevLevel); return; }
            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.Sensor3SignalBoardRevLevel)) { NotifyPropertyChanged(() => VMSensor3SignalBoardRevLevel); return; }

            if (e.PropertyName == PropertyNameString(() => MODEL.SENS.DAQBoardRevLevel)) { NotifyPropertyChanged(() => VMDAQBoardRevLevel); return; }

            // Every sensor name not matched above, including any other literal, ends here as a
            // logged warning.
            logger.Warn("UNHANDLED VM Sens {0} event.", e.PropertyName);
        }
    }
}
