/*
 * Connects view actions to the model and keeps three correction gauges (left plane, right plane,
 * static balance) in step with the drilled-hole lists. Command methods log a debug line and then
 * call the matching MODEL method, reading argument values from view-model properties at the moment
 * of the call. The validators share one pattern: log a warning, then throw ApplicationException
 * with the same message, so the caller's catch decides what the user sees. Each redraw method
 * fills a pair of angle and visibility arrays from GetCurrentModeHList. It then raises change
 * notifications for the fixed per-slot properties that read those arrays, between BeginUpdate and
 * EndUpdate on that gauge's TickSets.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Windows.Data;
using System.IO;

using NLog;


namespace Balancer {
    public partial class LegacyViewModel :
        LamdaExpressionINotifyPropertyChanged
        , IDisposable {

        #region Constructor-App Logic

        #region General Commands and Validation

        /// <summary>
        /// Sends the run, direction and output-level values held in the three VMTEST input
        /// properties, read when this method runs, so the view must update them before calling.
        /// </summary>
        public void VMTESTDAQCommandSetVFDOutputs() {
            logger.Debug("VM Sending DAQ SetVFDOutput Cmd:");
            MODEL.DAQCommandSetVFDOutputs(VMTESTMotorRunInput, VMTESTMotorForwardInput, VMTESTVFDOutputLevelInput);
        }

        public void VMDAQCommandGetInputs() {
            logger.Debug("VM Sending DAQ GetAllInputs Cmd:");
            MODEL.DAQCommandGetInputs();
        }
        public void VMDAQCommandGetOutputs() {
            logger.Debug("VM Sending DAQ GetGPIOOutputs Cmd:");
            MODEL.DAQCommandGetOutputs();
        }
        /// <summary>
        /// The three VMSetOut values are read at call time and passed in order, as outputs 1 to 3.
        /// </summary>
        public void VMDAQCommandSetOutputs() {
            logger.Debug("VM Sending DAQ SetGPIOOutputs Cmd:");
            MODEL.DAQCommandSetOutputs(VMSetOut1Int, VMSetOut2Int, VMSetOut3Int);
        }
        public void VMDAQCommandPingController() {
            logger.Debug("VM Sending DAQ PingController Cmd:");
            MODEL.DAQCommandPingController();
        }
        public void VMDAQCommandResetController() {
            logger.Debug("VM Sending DAQ ResetController Cmd:");
            MODEL.DAQCommandResetController();
        }
        public void VMDAQCommandGetControllerVersions() {
            logger.Debug("VM Sending DAQ GetControllerVersions Cmd:");
            MODEL.DAQCommandGetControllerVersions();
        }
        public void VMDAQCommandLoadFW() {
            logger.Debug("VM Sending DAQ LoadFW Cmd...");
            MODEL.DAQCommandLoadFirmware();
        }
        /// <summary>
        /// The null check returns without throwing, so a save before any measurement only logs a
        /// warning. Otherwise MData's own MeasStore writes the file.
        /// </summary>
        public void VMSaveMeasurement() {
            if (MODEL.MEAS.MData == null) {
                logger.Warn("No measurement has been taken to be saved.");
                return;
            } else {
                logger.Debug("VM Saving Measurement...");
                MODEL.MEAS.MData.MeasStore.StoreMeasurementToFile();
            }
        }
        /// <summary>
        /// Loading goes through the MeasStore of an existing MData, so at least one measurement
        /// must have created MData first. With no MData the method only warns and returns.
        /// </summary>
        public void VMLoadMeasurement() {
            if (MODEL.MEAS.MData == null) {
                logger.Warn("Please take at least one measurement (to initialize the machine), before loading a saved measurement.");
                return;
            } else {
                logger.Debug("VM Loading Measurement...");
                MODEL.MEAS.MData.MeasStore.LoadMeasurementFromFile();
            }
        }
        /// <summary>
        /// MessageBox.Show is modal, so this call blocks the calling thread until the user closes
        /// the dialog that shows the generated sample text.
        /// </summary>
        public void VMMakeXML() {
            logger.Debug("VM creating sample set of DAQ Commands.. ^C to copy from dialog box");
            string msg = MODEL.DAQM.MakeXMLCmdSamples();
            MessageBox.Show(msg);
        }

        #region App User Input Validation

        //How does one check if something is a double?  Tried to convert to double; default is 0, so that didn't work.
        void ValidateIsPositive(double v, string msg) {
            // Zero passes; only values strictly below zero are rejected.
            if (v < 0.0) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateIsPositive(int v, string msg) {
            // Same rule as the double overload: 0 passes, -1 throws.
            if (v < 0) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateIsInteger(double v, string msg) {
            // Subtracting the truncated value leaves the fractional part. For example, 2.5 - 2 =
            // 0.5 > 0 throws, while 3.0 - 3 = 0 passes.
            if (v - (int)v > 0.0) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        /// <summary>
        /// The check is on the text form of the value from ToString, not on the value itself. The
        /// enum overloads below use the same check.
        /// </summary>
        void ValidateIsNotNull(double v, string msg) {
            if (string.IsNullOrEmpty(v.ToString())) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateIsNotNull(DAQBoardRevs v, string msg) {
            if (string.IsNullOrEmpty(v.ToString())) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateIsNotNull(SignalBoardRevs v, string msg) {
            if (string.IsNullOrEmpty(v.ToString())) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateWithinRange(double v, double min, double max, string msg) {
            // Both ends are inclusive. With min 0 and max 359, both 0 and 359 pass, while -1 and
            // 360 throw.
            if (v < min || v > max) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateWithinRange(int v, int min, int max, string msg) {
            // Same inclusive test for ints, so v == min and v == max are both accepted.
            if (v < min || v > max) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        /// <summary>
        /// The not-null check runs first and any throw ends the method, so the range message only
        /// appears when the first check passes. The bounds are doubles, so 359.5 and 360 are
        /// rejected, and 0 is accepted.
        /// </summary>
        void ValidateIsDegrees(double v) {
            ValidateIsNotNull(v, "Input must be a non-null integer degree value.");
            ValidateWithinRange(v, 0.0, 359.0, "Please enter angles as 0-359 degrees.");
        }
        void ValidateGreaterThanValue(double v, double min, string msg) {
            // Strict bound: v equal to min throws. For example, with min 0, an input of 0 is
            // rejected while 0.001 passes.
            if (v <= min) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateGreaterThanOrEqualToValue(double v, double min, string msg) {
            // Unlike ValidateGreaterThanValue, v equal to min passes here. Only values below min
            // throw.
            if (v < min) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateLessThanValue(double v, double max, string msg) {
            // Strict upper bound: v equal to max throws.
            if (v >= max) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        void ValidateLessThanOrEqualToValue(double v, double max, string msg) {
            // Inclusive upper bound: v equal to max passes, and only values above it throw.
            if (v > max) {
                logger.Warn(msg);
                throw new ApplicationException(msg);
            }
        }
        double DegreesToRadians(double degreeInputAngle) {
            // C# % keeps the sign of the left operand, so a negative angle gives a negative
            // remainder. Adding FullTurnDegrees and taking % again puts the result in [0, FullTurnDegrees)
            // before it is scaled to radians. For example, -30 becomes FullTurnDegrees - 30, while 30
            // stays 30 when it is below FullTurnDegrees.
            return ((degreeInputAngle % FullTurnDegrees) + FullTurnDegrees) % FullTurnDegrees * Math.PI / 180.0;
        }
        double RadiansToDegrees(double radInputAngle) {
            // *, / and % share one precedence and bind left to right, so the radians are converted
            // to degrees first and the wrap comes after. For example, -PI/2 becomes -90 and then
            // FullTurnDegrees - 90.
            return ((radInputAngle * 180.0 / Math.PI % FullTurnDegrees) + FullTurnDegrees) % FullTurnDegrees;
        }

        #endregion App User Input Validation

        #endregion General Commands and Validation

        #region Hole Marker Redraw

        /// <summary>
        /// Rebuilds the left-plane marker arrays from the current hole list for
        /// CorrectionPlanes.LeftPlane, then tells bindings to re-read all twenty slot properties.
        /// Marker angles come from each hole's RotorAngle, converted by BalCalc.RadiansToDegrees in
        /// the model, not by this class's own converter.
        /// </summary>
        private void VMRedrawLeftPlaneHoleList() {
            List<Legacy.DrilledHole> hList = GetCurrentModeHList(CorrectionPlanes.LeftPlane);
            int NumHoles = hList.Count();

            //Stop showing old marker lines if the list is shrinking
            if (NumHoles > 0) {
                //Draw the list that exists
                for (int holeNumber = 0; holeNumber < Math.Min(NumHoles, NumberOfHoleMarkers); holeNumber++) {
                    _vmLeftGaugeHoleMarkerAngles[holeNumber] = MODEL.MEAS.BalCalc.RadiansToDegrees(hList[holeNumber].RotorAngle);
                    _vmLeftGaugeHoleMarkerVisibility[holeNumber] = Visibility.Visible;
                }
                //Fill the rest with defaults that don't display
                for (int holeNumber = NumHoles; holeNumber < NumberOfHoleMarkers; holeNumber++) {
                    _vmLeftGaugeHoleMarkerAngles[holeNumber] = 0.0;
                    _vmLeftGaugeHoleMarkerVisibility[holeNumber] = Visibility.Collapsed;
                }
            } else {
                // For an empty list only the visibility array is reset, across its full Length.
                // The angle array keeps whatever values the last redraw left, but those markers
                // are Collapsed.
                for (int i = 0; i < _vmLeftGaugeHoleMarkerVisibility.Length; i++)
                    _vmLeftGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }
            //Suspend colleciont changed event during bulk changes
            LPCorrectionGaugeScale.TickSets.BeginUpdate();
            // Both arrays are fully written before any notification is raised, so a binding that
            // reads any slot property during these calls sees the new state. Each lambda names the
            // property whose change is announced.
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker0Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker1Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker2Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker3Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker4Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker5Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker6Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker7Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker8Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker9Visibility);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker0Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker1Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker2Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker3Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker4Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker5Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker6Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker7Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker8Angle);
            this.NotifyPropertyChanged(() => VMLeftGaugeHoleMarker9Angle);
            LPCorrectionGaugeScale.TickSets.EndUpdate();
        }

        /// <summary>
        /// The slot properties are read-only and index the arrays directly. Values change only when
        /// a redraw method writes the arrays and raises these notifications, so the arrays must
        /// hold at least ten entries.
        /// </summary>
        public double VMLeftGaugeHoleMarker0Angle { get { return _vmLeftGaugeHoleMarkerAngles[0]; } }
        public double VMLeftGaugeHoleMarker1Angle { get { return _vmLeftGaugeHoleMarkerAngles[1]; } }
        public double VMLeftGaugeHoleMarker2Angle { get { return _vmLeftGaugeHoleMarkerAngles[2]; } }
        public double VMLeftGaugeHoleMarker3Angle { get { return _vmLeftGaugeHoleMarkerAngles[3]; } }
        public double VMLeftGaugeHoleMarker4Angle { get { return _vmLeftGaugeHoleMarkerAngles[4]; } }
        public double VMLeftGaugeHoleMarker5Angle { get { return _vmLeftGaugeHoleMarkerAngles[5]; } }
        public double VMLeftGaugeHoleMarker6Angle { get { return _vmLeftGaugeHoleMarkerAngles[6]; } }
        public double VMLeftGaugeHoleMarker7Angle { get { return _vmLeftGaugeHoleMarkerAngles[7]; } }
        public double VMLeftGaugeHoleMarker8Angle { get { return _vmLeftGaugeHoleMarkerAngles[8]; } }
        public double VMLeftGaugeHoleMarker9Angle { get { return _vmLeftGaugeHoleMarkerAngles[9]; } }
        /// <summary>
        /// Visibility slots pair with the angle slots of the same index. A Collapsed slot is taken
        /// out of layout, and an angle of 0.0 in it does not show.
        /// </summary>
        public Visibility VMLeftGaugeHoleMarker0Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[0]; } }
        public Visibility VMLeftGaugeHoleMarker1Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[1]; } }
        public Visibility VMLeftGaugeHoleMarker2Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[2]; } }
        public Visibility VMLeftGaugeHoleMarker3Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[3]; } }
        public Visibility VMLeftGaugeHoleMarker4Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[4]; } }
        public Visibility VMLeftGaugeHoleMarker5Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[5]; } }
        public Visibility VMLeftGaugeHoleMarker6Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[6]; } }
        public Visibility VMLeftGaugeHoleMarker7Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[7]; } }
        public Visibility VMLeftGaugeHoleMarker8Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[8]; } }
        public Visibility VMLeftGaugeHoleMarker9Visibility { get { return _vmLeftGaugeHoleMarkerVisibility[9]; } }

        /// <summary>
        /// Same steps as the left-plane redraw, applied to the CorrectionPlanes.RightPlane list,
        /// the right-gauge arrays and RPCorrectionGaugeScale. Holes past NumberOfHoleMarkers are
        /// not drawn, and an empty list collapses every slot while leaving the angles in place.
        /// </summary>
        private void VMRedrawRightPlaneHoleList() {
            List<Legacy.DrilledHole> hList = GetCurrentModeHList(CorrectionPlanes.RightPlane);
            int NumHoles = hList.Count();
            if (NumHoles > 0) {
                //Draw the list that exists
                for (int holeNumber = 0; holeNumber < Math.Min(NumHoles, NumberOfHoleMarkers); holeNumber++) {
                    _vmRightGaugeHoleMarkerAngles[holeNumber] = MODEL.MEAS.BalCalc.RadiansToDegrees(hList[holeNumber].RotorAngle);
                    _vmRightGaugeHoleMarkerVisibility[holeNumber] = Visibility.Visible;
                }
                //Fill the rest with defaults that don't display
                for (int holeNumber = NumHoles; holeNumber < NumberOfHoleMarkers; holeNumber++) {
                    _vmRightGaugeHoleMarkerAngles[holeNumber] = 0.0;
                    _vmRightGaugeHoleMarkerVisibility[holeNumber] = Visibility.Collapsed;
                }
            } else {
                for (int i = 0; i < _vmRightGaugeHoleMarkerVisibility.Length; i++)
                    _vmRightGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }
            //Suspend colleciont changed event during bulk changes
            RPCorrectionGaugeScale.TickSets.BeginUpdate();
            // Notifications come after both right-gauge arrays are written and are bracketed by
            // RPCorrectionGaugeScale.TickSets, not by the left gauge's scale.
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker0Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker1Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker2Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker3Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker4Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker5Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker6Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker7Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker8Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker9Visibility);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker0Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker1Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker2Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker3Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker4Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker5Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker6Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker7Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker8Angle);
            this.NotifyPropertyChanged(() => VMRightGaugeHoleMarker9Angle);
            RPCorrectionGaugeScale.TickSets.EndUpdate();
        }

        /// <summary>
        /// The read-only right-gauge slots follow the same layout as the left ones: the angle at
        /// index n and the visibility at index n describe one marker.
        /// </summary>
        public double VMRightGaugeHoleMarker0Angle { get { return _vmRightGaugeHoleMarkerAngles[0]; } }
        public double VMRightGaugeHoleMarker1Angle { get { return _vmRightGaugeHoleMarkerAngles[1]; } }
        public double VMRightGaugeHoleMarker2Angle { get { return _vmRightGaugeHoleMarkerAngles[2]; } }
        public double VMRightGaugeHoleMarker3Angle { get { return _vmRightGaugeHoleMarkerAngles[3]; } }
        public double VMRightGaugeHoleMarker4Angle { get { return _vmRightGaugeHoleMarkerAngles[4]; } }
        public double VMRightGaugeHoleMarker5Angle { get { return _vmRightGaugeHoleMarkerAngles[5]; } }
        public double VMRightGaugeHoleMarker6Angle { get { return _vmRightGaugeHoleMarkerAngles[6]; } }
        public double VMRightGaugeHoleMarker7Angle { get { return _vmRightGaugeHoleMarkerAngles[7]; } }
        public double VMRightGaugeHoleMarker8Angle { get { return _vmRightGaugeHoleMarkerAngles[8]; } }
        public double VMRightGaugeHoleMarker9Angle { get { return _vmRightGaugeHoleMarkerAngles[9]; } }


        public Visibility VMRightGaugeHoleMarker0Visibility { get { return _vmRightGaugeHoleMarkerVisibility[0]; } }
        public Visibility VMRightGaugeHoleMarker1Visibility { get { return _vmRightGaugeHoleMarkerVisibility[1]; } }
        public Visibility VMRightGaugeHoleMarker2Visibility { get { return _vmRightGaugeHoleMarkerVisibility[2]; } }
        public Visibility VMRightGaugeHoleMarker3Visibility { get { return _vmRightGaugeHoleMarkerVisibility[3]; } }
        public Visibility VMRightGaugeHoleMarker4Visibility { get { return _vmRightGaugeHoleMarkerVisibility[4]; } }
        public Visibility VMRightGaugeHoleMarker5Visibility { get { return _vmRightGaugeHoleMarkerVisibility[5]; } }
        public Visibility VMRightGaugeHoleMarker6Visibility { get { return _vmRightGaugeHoleMarkerVisibility[6]; } }
        public Visibility VMRightGaugeHoleMarker7Visibility { get { return _vmRightGaugeHoleMarkerVisibility[7]; } }
        public Visibility VMRightGaugeHoleMarker8Visibility { get { return _vmRightGaugeHoleMarkerVisibility[8]; } }
        public Visibility VMRightGaugeHoleMarker9Visibility { get { return _vmRightGaugeHoleMarkerVisibility[9]; } }

        /// <summary>
        /// Same steps as the plane redraws, for the CorrectionPlanes.StaticBalance list, the
        /// static-balance arrays and SBCorrectionGaugeScale. All three redraw methods differ only
        /// in the list they ask for and the arrays and scale they touch, so a change to the shared
        /// logic has to be made in each one.
        /// </summary>
        private void VMRedrawStaticBalanceHoleList() {
            List<Legacy.DrilledHole> hList = GetCurrentModeHList(CorrectionPlanes.StaticBalance);
            int NumHoles = hList.Count();

            //Stop showing old marker lines if the list is shrinking
            if (NumHoles > 0) {
                //Draw the list that exists
                for (int holeNumber = 0; holeNumber < Math.Min(NumHoles, NumberOfHoleMarkers); holeNumber++) {
                    // Each visible marker's angle is BalCalc's degree value for that hole's
                    // RotorAngle, stored in the slot matching the hole's position in the list.
                    _vmStaticBalanceGaugeHoleMarkerAngles[holeNumber] = MODEL.MEAS.BalCalc.RadiansToDegrees(hList[holeNumber].RotorAngle);
                    _vmStaticBalanceGaugeHoleMarkerVisibility[holeNumber] = Visibility.Visible;
                }
                //Fill the rest with defaults that don't display
                for (int holeNumber = NumHoles; holeNumber < NumberOfHoleMarkers; holeNumber++) {
                    _vmStaticBalanceGaugeHoleMarkerAngles[holeNumber] = 0.0;
                    _vmStaticBalanceGaugeHoleMarkerVisibility[holeNumber] = Visibility.Collapsed;
                }
            } else {
                // As on the other gauges, an empty list hides every slot and leaves the stored
                // angles untouched.
                for (int i = 0; i < _vmStaticBalanceGaugeHoleMarkerVisibility.Length; i++)
                    _vmStaticBalanceGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }
            //Suspend colleciont changed event during bulk changes
            SBCorrectionGaugeScale.TickSets.BeginUpdate();
            // The notifications are raised on SBCorrectionGaugeScale's TickSets update block, so
            // this gauge's ticks refresh once for the whole batch.
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker0Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker1Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker2Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker3Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker4Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker5Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker6Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker7Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker8Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker9Visibility);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker0Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker1Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker2Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker3Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker4Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker5Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker6Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker7Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker8Angle);
            this.NotifyPropertyChanged(() => VMStaticBalanceGaugeHoleMarker9Angle);
            SBCorrectionGaugeScale.TickSets.EndUpdate();
        }

        /// <summary>
        /// Static-balance slots mirror the plane gauges: ten angle properties and ten visibility
        /// properties, each reading one array element.
        /// </summary>
        public double VMStaticBalanceGaugeHoleMarker0Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[0]; } }
        public double VMStaticBalanceGaugeHoleMarker1Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[1]; } }
        public double VMStaticBalanceGaugeHoleMarker2Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[2]; } }
        public double VMStaticBalanceGaugeHoleMarker3Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[3]; } }
        public double VMStaticBalanceGaugeHoleMarker4Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[4]; } }
        public double VMStaticBalanceGaugeHoleMarker5Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[5]; } }
        public double VMStaticBalanceGaugeHoleMarker6Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[6]; } }
        public double VMStaticBalanceGaugeHoleMarker7Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[7]; } }
        public double VMStaticBalanceGaugeHoleMarker8Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[8]; } }
        public double VMStaticBalanceGaugeHoleMarker9Angle { get { return _vmStaticBalanceGaugeHoleMarkerAngles[9]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker0Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[0]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker1Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[1]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker2Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[2]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker3Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[3]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker4Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[4]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker5Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[5]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker6Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[6]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker7Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[7]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker8Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[8]; } }
        public Visibility VMStaticBalanceGaugeHoleMarker9Visibility { get { return _vmStaticBalanceGaugeHoleMarkerVisibility[9]; } }
        #endregion Hole Marker Redraw

        /// <summary>
        /// Builds the path only: the user's local application data folder combined with a fixed
        /// folder name. Nothing here checks that the folder exists or creates it, and each read
        /// calls GetFolderPath again.
        /// </summary>
        private string SettingsParentPath {
            get {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return System.IO.Path.Combine(path, "Example_Works,_Corp");
            }
        }
        #endregion Constructor-App Logic

        #region VM Properties to be Wrapped by Control Bindings
        /// <summary>
        /// Returns Settings.Default, the shared instance generated for the project's application
        /// settings, so every access reads and changes the same object.
        /// </summary>
        internal Balancer.Properties.Settings LegacySettings {
            get {
                return Balancer.Properties.Settings.Default;
            }
        }
        #endregion VM Binding Properties
    }
}
