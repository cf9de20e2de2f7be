using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using Balancer.Legacy;
using Balancer.ViewModel;
using CommandLine;
using MathNet.Numerics;
using NLog;
using ZALTEMEX.Quantities;
using Utilities;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;
using System.Configuration;
using Microsoft.Win32;
using NLog.Common;
using MessageBox = System.Windows.MessageBox;

namespace Balancer
{
    // ReSharper disable once PartialTypeWithSinglePart
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        #region DAQConfigSettingsData
        /// <summary>
        /// The new resolution goes to the DAQ first, in the second slot of
        /// ModelCommandSetDAQConfig, and MODEL.ENC is updated and the binding notified only after
        /// that call returns. A value equal to the stored one does nothing. Any exception is caught
        /// here and is neither rethrown nor logged; the catch writes back the value read before the
        /// try, so a failed DAQ call leaves the model at the old resolution and raises no change
        /// event.
        /// </summary>
        public int VMEncoderResolution
        {
            get { return MODEL.ENC.EncoderResolution;}
            set
            {
                // Read outside the try so the catch has the previous resolution to write back.
                int currentValue = MODEL.ENC.EncoderResolution;
                try
                {
                    if (value != MODEL.ENC.EncoderResolution)
                    {
                        logger.Debug("Setting ENC Resolution {0}", value);
                        MODEL.ModelCommandSetDAQConfig(null, value, null, null, null, null, null, null, null);
                        MODEL.ENC.EncoderResolution = value;
                        NotifyPropertyChanged(() => VMEncoderResolution);
                    }
                }
                catch (Exception)
                {
                    MODEL.ENC.EncoderResolution = currentValue;
                }
            }
        }

        /// <summary>
        /// Read-only pass-through of the model's part position resolution; nothing in this file
        /// raises a change event for it.
        /// </summary>
        public int VMPartPositionResolution
        {
            get { return MODEL.PartPositionResolution; }
        }

        /// <summary>
        /// The order is the same as the resolution setter: DAQ first with the direction in the
        /// third slot, then MODEL.ENC, then the notification. There is no try here, so a throwing
        /// DAQ call reaches the binding and the model keeps its old direction. Only
        /// VMEncoderDirection is raised; VMEncoderDirectionNormal and VMEncoderDirectionReversed
        /// read the same model field but this setter does not notify them.
        /// </summary>
        public EncoderDirections VMEncoderDirection
        {
            get { return MODEL.ENC.EncoderDirection;}
            set
            {
                if (value != MODEL.ENC.EncoderDirection)
                {
                    logger.Debug("Setting ENC Direction {0}", value);
                    MODEL.ModelCommandSetDAQConfig(null,null, value, null, null, null, null, null, null);
                    MODEL.ENC.EncoderDirection = value;
                    NotifyPropertyChanged(() => VMEncoderDirection);
                }
            }
        }

        /// <summary>
        /// Held only in _encoderDirectionInput. Setting it sends nothing to the DAQ and leaves
        /// MODEL.ENC untouched. The two bool properties below are views over this field and route
        /// their writes through this setter.
        /// </summary>
        public EncoderDirections VMTESTEncoderDirectionInput
        {
            get { return _encoderDirectionInput; }
            set
            {
                if (value != _encoderDirectionInput)
                {
                    logger.Debug("Setting ENC Direction Input {0}", value);
                    _encoderDirectionInput = value;
                    NotifyPropertyChanged(() => VMTESTEncoderDirectionInput);
                }
            }
        }

        /// <summary>
        /// True selects Normal and false selects Reversed, written through
        /// VMTESTEncoderDirectionInput, so one change raises that property's event and then this
        /// one. Example: with the field at Normal, setting false makes the field Reversed and
        /// raises VMTESTEncoderDirectionInput, then VMTESTEncoderDirectionInputNormal. The
        /// comparison against the getter makes a repeated value a no-op.
        /// </summary>
        public bool VMTESTEncoderDirectionInputNormal
        {
            get { return _encoderDirectionInput == EncoderDirections.Normal; }
            set
            {
                if (value != VMTESTEncoderDirectionInputNormal)
                {
                    if (value) VMTESTEncoderDirectionInput = EncoderDirections.Normal;
                    else VMTESTEncoderDirectionInput = EncoderDirections.Reversed;
                    NotifyPropertyChanged(() => VMTESTEncoderDirectionInputNormal);
                }
            }
        }

        /// <summary>
        /// Delegates to the Normal setter with the negated value. Setting this to true while the
        /// field is Normal stores Reversed and raises three events in turn:
        /// VMTESTEncoderDirectionInput, VMTESTEncoderDirectionInputNormal, then this property.
        /// Setting it to false stores Normal the same way.
        /// </summary>
        public bool VMTESTEncoderDirectionInputReversed
        {
            get { return _encoderDirectionInput == EncoderDirections.Reversed; }
            set
            {
                if (value != VMTESTEncoderDirectionInputReversed)
                {
                    VMTESTEncoderDirectionInputNormal = (value != true);
                    NotifyPropertyChanged(() => VMTESTEncoderDirectionInputReversed);
                }
            }
        }

        /// <summary>
        /// Bool form of the DAQ-backed direction. True sends and stores Normal, false sends and
        /// stores Reversed, each through the third slot of ModelCommandSetDAQConfig before
        /// MODEL.ENC is written. Only this property's event is raised; VMEncoderDirection and
        /// VMEncoderDirectionReversed show the new value on their next read.
        /// </summary>
        public bool VMEncoderDirectionNormal
        {
            get { return MODEL.ENC.EncoderDirection == EncoderDirections.Normal; }
            set
            {
                if (value != VMEncoderDirectionNormal)
                {
                    if (value)
                    {
                        logger.Debug("Setting ENC Direction {0}", EncoderDirections.Normal);
                        MODEL.ModelCommandSetDAQConfig(null,null, EncoderDirections.Normal, null, null, null, null, null, null);
                        MODEL.ENC.EncoderDirection = EncoderDirections.Normal;
                    }
                    else
                    {
                        logger.Debug("Setting ENC Direction {0}", EncoderDirections.Reversed);
                        MODEL.ModelCommandSetDAQConfig(null,null, EncoderDirections.Reversed, null, null, null, null, null, null);
                        MODEL.ENC.EncoderDirection = EncoderDirections.Reversed;
                    }
                    NotifyPropertyChanged(() => VMEncoderDirectionNormal);
                }
            }
        }

        /// <summary>
        /// Read-only counterpart of VMEncoderDirectionNormal over the same model field; it has no
        /// setter.
        /// </summary>
        public bool VMEncoderDirectionReversed
        {
            get { return MODEL.ENC.EncoderDirection == EncoderDirections.Reversed; }
        }

        /// <summary>
        /// Here the model is written first, and the DAQ is then sent the current measurement mode
        /// in the first slot with every other slot null; the index flag itself is not one of the
        /// arguments. If the DAQ call throws, MODEL.ENC already holds the new flag and no change
        /// event is raised.
        /// </summary>
        public bool VMUsingEncoderIndex
        {
            get { return MODEL.ENC.UsingEncoderIndex; }
            set
            {
                if (value != VMUsingEncoderIndex)
                {
                    MODEL.ENC.UsingEncoderIndex = value;
                    logger.Debug("Setting DAQ Measurement Mode {0}", MODEL.MEAS.MeasurementMode);
                    MODEL.ModelCommandSetDAQConfig(MODEL.MEAS.MeasurementMode, null,null, null, null, null, null, null, null);
                    NotifyPropertyChanged(() => VMUsingEncoderIndex);
                }
            }
        }

        /// <summary>
        /// The order is model first, as in VMUsingEncoderIndex: the location is stored and then the
        /// measurement mode is resent. Both location properties are raised because
        /// VMProBalEncoderLocation reads the same MODEL.ENC field through a cast.
        /// </summary>
        public AngleSensor VMEncoderLocation
        {
            get { return MODEL.ENC.EncoderLocation; }
            set
            {
                if (value != VMEncoderLocation)
                {
                    MODEL.ENC.EncoderLocation = value;
                    logger.Debug("Setting DAQ Measurement Mode {0}", MODEL.MEAS.MeasurementMode);
                    MODEL.ModelCommandSetDAQConfig(MODEL.MEAS.MeasurementMode, null,null, null, null, null, null, null, null);
                    NotifyPropertyChanged(() => VMEncoderLocation);
                    NotifyPropertyChanged(() => VMProBalEncoderLocation);
                }
            }
        }

        /// <summary>
        /// Second enum view of MODEL.ENC.EncoderLocation. The casts between AngleSensor and
        /// ProBalAngleSensor convert by underlying integer value, so a member of one maps to
        /// whichever member has the same number in the other. The setter follows VMEncoderLocation:
        /// it stores the location, resends the measurement mode and raises both properties.
        /// </summary>
        public ProBalAngleSensor VMProBalEncoderLocation
        {
            get
            {
                return (ProBalAngleSensor) MODEL.ENC.EncoderLocation;
            }
            set
            {
                if (value != (ProBalAngleSensor) VMEncoderLocation)
                {
                    MODEL.ENC.EncoderLocation = (AngleSensor) value;
                    logger.Debug("Setting DAQ Measurement Mode {0}", MODEL.MEAS.MeasurementMode);
                    MODEL.ModelCommandSetDAQConfig(MODEL.MEAS.MeasurementMode, null, null, null, null, null, null, null,
                        null);
                    NotifyPropertyChanged(() => VMEncoderLocation);
                    NotifyPropertyChanged(() => VMProBalEncoderLocation);
                }
            }
        }
        #endregion

        #region SetupToolsView
        /// <summary>
        /// Encoder and part defaults are reset, sent to an initialized DAQ as RestoreAppState sends
        /// the configuration, and persisted straight away. A failure in SaveSettings reaches the
        /// caller.
        /// </summary>
        public void VMSetDefaultEncoderSettings()
        {
            MODEL.ENC.Reset();
            MODEL.PART.SetDefaultUserSettings();
            MODEL.RestoreAppState();
            App.Current.SaveSettings();
        }

        /// <summary>
        /// Runs the permissible residual unbalance calculation on the model's balance calculator.
        /// It raises no change event and catches nothing, so any error reaches the caller.
        /// </summary>
        public void VMCalculateTolerance()
        {
            MODEL.MEAS.BalCalc.CalculatePermissibleResidualUnbalances();
        }

        /// <summary>
        /// Writes settings to the default location. A failure is logged at Debug level and
        /// swallowed, and the method returns normally either way.
        /// </summary>
        public void VMSaveSettingsToDefaultPath()
        {
            try
            {
                App.Current.SaveSettings();
                logger.Info("Setup Settings Saved.");
            }
            catch (Exception ex)
            {
                logger.Debug(ex, "Could not save settings.");
            }
        }

        /// <summary>
        /// UpdateUserSettings runs before the dialog opens, so user settings are updated even when
        /// the dialog is then cancelled. Failures from any step, including UpdateUserSettings and
        /// the dialog, are logged at Debug level and swallowed.
        /// </summary>
        public void VMSaveSettingsToCustomPath()
        {
            try
            {
                logger.Debug("user requested to save settings to custom path");
                UpdateUserSettings();
                // The dialog suggests BalancerBackup.config in the user's Documents folder. It
                // adds .config when no extension is typed, requires an existing folder and asks
                // before overwriting an existing file.
                var dialog = new SaveFileDialog();
                dialog.FileName = "BalancerBackup.config";
                dialog.DefaultExt = ".config";
                dialog.Filter = "XML Configuration Files (.config)|*.config";
                dialog.AddExtension = true;
                dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                dialog.CheckPathExists = true;
                dialog.OverwritePrompt = true;
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                // ShowDialog returns a nullable bool; null and false are both treated as a cancel,
                // so nothing is written.
                if (result ?? false)
                {
                    logger.Debug("backing up");
                    App.Current.SaveSettings(dialog.FileName);
                    logger.Info("Setup Settings Saved.");

                }
            }
            catch (Exception ex)
            {
                logger.Debug(ex, "Could not save settings.");
            }
        }

        /// <summary>
        /// The load path does not call UpdateUserSettings, and its failures are logged at Error
        /// level rather than Debug.
        /// </summary>
        public void VMLoadSettingsFromCustomPath()
        {
            try
            {
                logger.Debug("user requested to load settings from custom path");
                // No file name is pre-filled. The open dialog starts in the user's Documents
                // folder and lists .config files.
                var dialog = new OpenFileDialog();
                dialog.DefaultExt = ".config";
                dialog.Filter = "XML Configuration Files (.config)|*.config";
                dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                if (result ?? false)
                {
                    logger.Debug("restoring backup");
                    // RestoreAppState runs only after the file load returns. An exception in
                    // either step skips what follows and is logged as an error.
                    App.Current.LoadSettings(dialog.FileName);
                    logger.Debug("loading settings to memory");
                    MODEL.RestoreAppState();
                    logger.Info("Setup Settings Loaded.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not load settings.");
            }
        }

        /// <summary>
        /// The dialog comes from Job.GetSavePrompt, so its filter, name and folder are set there. A
        /// cancelled or null result writes nothing, and an exception is logged at Error level and
        /// swallowed.
        /// </summary>
        public void VMSaveJobToCustomPath()
        {
            try
            {
                logger.Debug("user requested to save job to custom path");
                var dialog = Job.GetSavePrompt();
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                if (result ?? false)
                {
                    logger.Debug("backing up job");
                    Job.SaveFile(dialog.FileName);
                    logger.Info("Job saved.");

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not save job.");
            }
        }

        public void VMLoadJobFromCustomPath()
        {
            try
            {
                logger.Debug("user requested to load settings from custom path");
                // The dialog's settings come from Job.GetLoadPrompt. A cancelled dialog loads
                // nothing and leaves settings and model state as they were.
                var dialog = Job.GetLoadPrompt();
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                if (result ?? false)
                {
                    logger.Debug("restoring job backup");
                    // The loaded job is handed on as a settings load is, then RestoreAppState
                    // runs. If loading throws, the model state is not restored.
                    Job.LoadFile(dialog.FileName);
                    logger.Debug("loading job to memory");
                    App.Current.ReloadSettings();
                    MODEL.RestoreAppState();
                    logger.Info("Job Loaded.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not load job.");
            }
        }
        /// <summary>
        /// Follows the same steps as VMSaveJobToCustomPath, but through the part member's own
        /// prompt and SaveFile. Failures are logged at Error level and swallowed.
        /// </summary>
        public void VMSavePartToCustomPath()
        {
            try
            {
                logger.Debug("user requested to save job to custom path");
                var dialog = part.GetSavePrompt();
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                if (result ?? false)
                {
                    logger.Debug("backing up part");
                    part.SaveFile(dialog.FileName);
                    logger.Info("Part saved.");

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not save part.");
            }
        }

        public void VMLoadPartFromCustomPath()
        {
            try
            {
                logger.Debug("user requested to load settings from custom path");
                // The prompt comes from part.GetLoadPrompt. Cancelling leaves both the settings
                // and the model state untouched.
                var dialog = part.GetLoadPrompt();
                logger.Debug("displaying dialog");
                var result = dialog.ShowDialog();

                if (result ?? false)
                {
                    logger.Debug("restoring part backup");
                    // The loaded part is handed on as a settings load is, then RestoreAppState
                    // runs. If loading throws, the model state is not restored.
                    part.LoadFile(dialog.FileName);
                    logger.Debug("loading part to memory");
                    App.Current.ReloadSettings();
                    MODEL.RestoreAppState();
                    logger.Info("Part Loaded.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not load part.");
            }
        }

        #endregion

        #region MeasurementView

        #region ViewUnits
        /// <summary>
        /// Changes only the units object's length unit, raises this property and logs the new unit.
        /// VMLengthViewUnitsSymbol reads the same field but is not raised here.
        /// </summary>
        public LengthUnit VMLengthViewUnits
        {
            get { return this.units.LengthViewUnit; }
            set
            {
                if (value != this.units.LengthViewUnit)
                {
                    this.units.LengthViewUnit = value;
                    NotifyPropertyChanged(() => this.VMLengthViewUnits);
                    logger.Debug("Set Length ViewUnits to {0}", value);
                }
            }
        }

        /// <summary>
        /// Looked up from the current length unit through ViewUnits.GetSymbol on each read; nothing
        /// is cached.
        /// </summary>
        public String VMLengthViewUnitsSymbol
        {
            get
            {
                String symbolUnits = Balancer.ViewModel.ViewUnits.GetSymbol(this.units.LengthViewUnit);
                return symbolUnits;
            }
        }
        /// <summary>
        /// Same pattern as the length unit: writes units.MassViewUnit, raises this property only
        /// and logs the new unit.
        /// </summary>
        public MassUnit VMMassViewUnits
        {
            get { return this.units.MassViewUnit; }
            set
            {
                if (value != this.units.MassViewUnit)
                {
                    this.units.MassViewUnit = value;
                    NotifyPropertyChanged(() => this.VMMassViewUnits);
                    logger.Debug("Set Mass ViewUnits to {0}", value);
                }
            }
        }

        public String VMMassViewUnitsSymbol
        {
            get
            {
                String symbolUnits = Balancer.ViewModel.ViewUnits.GetSymbol(this.units.MassViewUnit);
                return symbolUnits;
            }
        }
        /// <summary>
        /// Same pattern for the force unit; VMForceViewUnitsSymbol is not raised by this setter.
        /// </summary>
        public ForceUnit VMForceViewUnits
        {
            get { return this.units.ForceViewUnit; }
            set
            {
                if (value != this.units.ForceViewUnit)
                {
                    this.units.ForceViewUnit = value;
                    NotifyPropertyChanged(() => this.VMForceViewUnits);
                    logger.Debug("Set Force ViewUnits to {0}", value);
                }
            }
        }

        public String VMForceViewUnitsSymbol
        {
            get
            {
                String symbolUnits = Balancer.ViewModel.ViewUnits.GetSymbol(this.units.ForceViewUnit);
                return symbolUnits;
            }
        }

        /// <summary>
        /// Same pattern for the angle unit; VMAngleViewUnitsSymbol is not raised by this setter.
        /// </summary>
        public AngleUnit VMAngleViewUnits
        {
            get { return this.units.AngleViewUnit; }
            set
            {
                if (value != this.units.AngleViewUnit)
                {
                    this.units.AngleViewUnit = value;
                    NotifyPropertyChanged(() => this.VMAngleViewUnits);
                    logger.Debug("Set Angle ViewUnits to {0}", value);
                }
            }
        }

        public String VMAngleViewUnitsSymbol
        {
            get
            {
                String symbolUnits = Balancer.ViewModel.ViewUnits.GetSymbol(this.units.AngleViewUnit);
                return symbolUnits;
            }
        }

        /// <summary>
        /// Symbol for units.MomentViewUnit, looked up on each read. No property in this file
        /// changes the moment unit.
        /// </summary>
        public String VMMomentViewUnitsSymbol
        {
            get
            {
                String symbolUnits = Balancer.ViewModel.ViewUnits.GetSymbol(this.units.MomentViewUnit);
                return symbolUnits;
            }
        }
        #endregion //ViewUnits

        #region GaugesView

        #region ModeInfoTab
        /// <summary>
        /// The four mode checks are independent flags, each in its own field. None of these setters
        /// clears another, so more than one can be true at once. Each raises its own event only
        /// when its value changes.
        /// </summary>
        public bool VMMode1InputChecked
        {
            get { return _mode1Checked; }
            set
            {
                if (value != _mode1Checked)
                {
                    _mode1Checked = value;
                    NotifyPropertyChanged(() => VMMode1InputChecked);
                }
            }
        }

        public bool VMMode2InputChecked
        {
            get { return _mode2Checked; }
            set
            {
                if (value != _mode2Checked)
                {
                    _mode2Checked = value;
                    NotifyPropertyChanged(() => VMMode2InputChecked);
                }
            }
        }

        public bool VMMode3InputChecked
        {
            get { return _mode3Checked; }
            set
            {
                if (value != _mode3Checked)
                {
                    _mode3Checked = value;
                    NotifyPropertyChanged(() => VMMode3InputChecked);
                }
            }
        }

        public bool VMMode4InputChecked
        {
            get { return _mode4Checked;}
            set
            {
                if (value != _mode4Checked)
                {
                    _mode4Checked = value;
                    NotifyPropertyChanged(() => VMMode4InputChecked);
                }
            }
        }
        #endregion //ModeInfoTab

        #region StaticUnbalanceRotatingGauge
        /// <summary>
        /// Worked example, taking FullTurnDegrees as 360, a face start angle of 90 and a part angle
        /// of 30 below the RPM threshold: (360 - 30 + 90) % 360 = 420 % 360 = 60, so the face sits
        /// at 60 degrees. As the part angle grows the face angle falls, and a part angle of 91
        /// gives 359.
        /// </summary>
        public double VMGaugeRotatingDialPartAngleDegrees
        {
            get
            {
                // Below 30 RPM the dial face follows the part angle in the opposite sense, offset
                // by the face start angle. At 30 RPM or more the face holds at its start angle.
                // FullTurnDegrees is added before subtracting because C# % keeps the sign of the
                // dividend, so the result stays non-negative while the part angle does not exceed
                // FullTurnDegrees plus the start angle. The opacity getters test RPM > ShowAngleBelowRPMThreshold, so at exactly
                // 30 the face is fixed while pointers still fade.
                if (MODEL.PART.RPM < ShowAngleBelowRPMThreshold)
                    return (FullTurnDegrees - VMPartAngleDegrees + _rotatingGaugeFaceStartAngle)%FullTurnDegrees;
                else
                    return _rotatingGaugeFaceStartAngle;
            }
        }

        /// <summary>
        /// Above the RPM threshold the pointer is hidden with opacity 0. Below it,
        /// PointerOpacityFromAngleDelta compares the part angle with the single static mass marker.
        /// When ProBal sector quantization is on, it compares the part angle with both sector mass
        /// vectors N and N+1 instead and uses the larger of the two opacities.
        /// </summary>
        public double VMStaticUnbalanceGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMStaticUnbalanceProBalSectorQuantizationOn)
                    return PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMStaticBalanceMassMarkerAngleDegrees);
                else
                {
                    // Sector angles are reduced modulo FullTurnDegrees before the delta is taken. A
                    // negative angle stays negative, since % keeps the sign of the dividend.
                    double massVectorN =
                        MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.AngleDegrees%FullTurnDegrees;
                    double massVectorNPlus1 =
                        MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.AngleDegrees%FullTurnDegrees;
                    return Math.Max(PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN),
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1));
                }
            }
        }

        /// <summary>
        /// Blends from the far brush to the close brush, weighted by the pointer opacity, so the
        /// colour follows the same threshold and quantization rules and gets weight 0 at high RPM.
        /// Both resources must be SolidColorBrush, or the casts throw InvalidCastException.
        /// </summary>
        public Brush VMStaticUnbalanceGaugePartAnglePointerColor
        {
            get
            {
                return Lerp((SolidColorBrush) App.Current.Resources["PartAngleFarBrush"],
                    (SolidColorBrush) App.Current.Resources["PartAngleCloseBrush"],
                    VMStaticUnbalanceGaugePartAnglePointerOpacity);
            }
        }
        #endregion //StaticUnbalanceRotatingGauge

        #region SubGauges

        #region Oscillating gauges

        //Creates list of Holes at current mode by copying from corresponding list (used for gauges display only)
        private List<DrilledHole> GetCurrentModeHList(CorrectionPlanes CorrPlane)
        {
            // Picks the hole list for a gauge from the plane and that plane's correction hole
            // pattern. For the one-hole pattern, the subtract-mass and add-mass modes use the
            // one-hole list and any other correction mode uses the UB-rotate list. A plane or
            // pattern with no matching case returns the empty list created here. Otherwise the
            // result is the list the BalCalc property yields; this method makes no copy of it.
            List<Balancer.Legacy.DrilledHole> CurrentModeHList = new List<Balancer.Legacy.DrilledHole>();
            switch (CorrPlane)
            { 
                case CorrectionPlanes.LeftPlane:
                    switch (MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.AutoPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.LeftPlaneAutoPatternCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.OneHolePattern:
                            // The single | evaluates both comparisons but gives the same result as
                            // ||.
                            if (MODEL.MEAS.BalCalc.LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass | MODEL.MEAS.BalCalc.LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass)
                                CurrentModeHList = MODEL.MEAS.BalCalc.LeftPlaneOneHoleCorrectionHoleList;
                            else
                                CurrentModeHList = MODEL.MEAS.BalCalc.LeftPlaneUBRotateCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.LeftPlaneTwoHolesCorrectionHoleList;
                            break;
                    } 
                    break;
                case CorrectionPlanes.RightPlane:
                    switch (MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.AutoPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.RightPlaneAutoPatternCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.OneHolePattern:
                            if (MODEL.MEAS.BalCalc.RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass | MODEL.MEAS.BalCalc.RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass)
                                CurrentModeHList = MODEL.MEAS.BalCalc.RightPlaneOneHoleCorrectionHoleList;
                            else
                                CurrentModeHList = MODEL.MEAS.BalCalc.RightPlaneUBRotateCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.RightPlaneTwoHolesCorrectionHoleList;
                            break;
                    }
                    break;
                case CorrectionPlanes.StaticBalance:
                    switch (MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.AutoPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.StaticBalanceAutoPatternCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.OneHolePattern:
                            if (MODEL.MEAS.BalCalc.StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass | MODEL.MEAS.BalCalc.StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass)
                                CurrentModeHList = MODEL.MEAS.BalCalc.StaticBalanceOneHoleCorrectionHoleList;
                            else
                                CurrentModeHList = MODEL.MEAS.BalCalc.StaticBalanceUBRotateCorrectionHoleList;
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CurrentModeHList = MODEL.MEAS.BalCalc.StaticBalanceTwoHolesCorrectionHoleList;
                            break;
                    }
                    break;
            }
            return CurrentModeHList;
        }     

        /// <summary>
        /// Above the RPM threshold this returns 0 without reading any list. Below it, the running
        /// value starts at the opacity for a 180-degree delta. Each hole's RotorAngle is converted
        /// from radians to degrees and compared with the angle passed in, and the largest opacity
        /// found is returned. MinOpacity holds a running maximum, and an empty list returns the
        /// 180-degree value.
        /// </summary>
        private double MarkerOpacityFromHoleList(double A1, CorrectionPlanes Plane)
        { 
            List<DrilledHole> CurrentModeHList = new List<DrilledHole>();

            if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
            {
                return 0.0;
            }
            else
            {
                CurrentModeHList = GetCurrentModeHList(Plane);
                double MinOpacity = PointerOpacityFromAngleDelta(0, 180);
                foreach (DrilledHole hole in CurrentModeHList)
                {
                    double holeMarkerPointerOpacity = PointerOpacityFromAngleDelta(A1, RadiansToDegrees(hole.RotorAngle));
                    MinOpacity = Math.Max(MinOpacity, holeMarkerPointerOpacity);
                }
                return MinOpacity;
            }
        }
        #endregion //Oscillating gauges

        #region UnbalanceGauge
        /// <summary>
        /// Hidden above the RPM threshold. Below it, the opacity compares the unbalance moment
        /// angle, passed first, with the part angle, passed second.
        /// </summary>
        public double VMUnbalanceGaugePartAnglePointerOpacity
        {
            get {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else
                    return PointerOpacityFromAngleDelta(VMUnbalanceMomentAngleDegrees, VMPartAngleDegrees);
            }
        }
        #endregion //UnbalanceGauge

        #region ResidualTorqueGauges
        /// <summary>
        /// Each read wraps the left plane's predicted needle extent in a new Unit of type
        /// UnitlessLarge, so the value is computed afresh every time.
        /// </summary>
        public Unit VMLeftPlaneGaugePredictedUBNeedleExtent
        {
            get
            {
                Unit predictedUBNeedleExtent = new Unit(LeftPlanePredictedUBNeedleExtent(), UnitType.UnitlessLarge);
                return predictedUBNeedleExtent;
            }                
        }

        /// <summary>
        /// Same as the left plane, from RightPlanePredictedUBNeedleExtent.
        /// </summary>
        public Unit VMRightPlaneGaugePredictedUBNeedleExtent
        {
            get
            {
                Unit predictedUBNeedleExtent = new Unit(RightPlanePredictedUBNeedleExtent(), UnitType.UnitlessLarge);
                return predictedUBNeedleExtent;
            }
        }

        /// <summary>
        /// Same as the left plane, from StaticBalancePredictedUBNeedleExtent.
        /// </summary>
        public Unit VMStaticBalanceGaugePredictedUBNeedleExtent
        {
            get
            {
                Unit predictedUBNeedleExtent = new Unit(StaticBalancePredictedUBNeedleExtent(), UnitType.UnitlessLarge);
                return predictedUBNeedleExtent;
            }
        }

        #endregion //ResidualTorqueGauges

        #region LeftPlaneMarkers
        /// <summary>
        /// Hidden above the RPM threshold. Below it, the part angle is compared with the single
        /// left mass marker, or with both sector vectors when left sector quantization is on, and
        /// the larger opacity is used.
        /// </summary>
        public double VMLeftPlaneGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMLeftSectorQuantizationOn)
                {
                    return PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMLeftPlaneMassMarkerAngleDegrees);
                }
                else
                {
                    // Left-plane sector angles go to the delta as they come, without the modulo
                    // FullTurnDegrees step used by the static and right-plane getters.
                    double massVectorN = 
                        MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.AngleDegrees;
                    double massVectorNPlus1 =
                        MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees;

                    double pointerOpacityN =
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN);
                    double pointerOpacityNPlus1 =
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1);

                    double opacity = Math.Max(pointerOpacityN, pointerOpacityNPlus1);
                     
                    return opacity;

                }
            }
        }



        public Brush VMLeftPlaneGaugePartAnglePointerColor
        {
            get
            { 
                // The part angle is read once so every marker is compared against the same value.
                // A marker counts as close when it lies within 0.5 degrees of the part angle,
                // either directly or across the wrap. The second test covers a marker near
                // FullTurnDegrees with the part just past zero, and the third covers the reverse. Hidden
                // markers are skipped and the first close marker wins. The result is one of two
                // brushes with no blend, unlike the static unbalance pointer colour.
                double currentAngle = VMPartAngleDegrees;
                // Worked example, taking FullTurnDegrees as 360: a marker at 359.8 with the part
                // at 0.2 fails the direct test (359.6) but passes the second, since 360 - 359.8 +
                // 0.2 = 0.4. A marker at 0.2 with the part at 359.8 passes the third, since 360 +
                // 0.2 - 359.8 = 0.4. The loop reads the first NumberOfHoleMarkers entries of both
                // arrays, so both must be at least that long.
                for (int markerNumber = 0; markerNumber < NumberOfHoleMarkers; markerNumber++)
                {
                    if (_vmLeftGaugeHoleMarkerVisibility[markerNumber] == Visibility.Visible &&
                        (Math.Abs(_vmLeftGaugeHoleMarkerAngles[markerNumber] - currentAngle) <= 0.5 ||
                         FullTurnDegrees - _vmLeftGaugeHoleMarkerAngles[markerNumber] + currentAngle <= 0.5 ||
                         FullTurnDegrees + _vmLeftGaugeHoleMarkerAngles[markerNumber] - currentAngle <= 0.5))
                        return (SolidColorBrush)App.Current.Resources["PartAngleCloseBrush"];
                }
                return (SolidColorBrush)App.Current.Resources["PartAngleFarBrush"];
            }
        }

        #endregion //LeftPlaneMarkers

        #region StaticBalanceMarkers
        /// <summary>
        /// Computes exactly what VMStaticUnbalanceGaugePartAnglePointerOpacity does. It reads the
        /// same static mass marker, quantization flag and sector vectors, with the same modulo
        /// FullTurnDegrees step.
        /// </summary>
        public double VMStaticBalanceGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMStaticUnbalanceProBalSectorQuantizationOn)
                    return
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMStaticBalanceMassMarkerAngleDegrees);
                else
                {
                    double massVectorN =
                        (MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.AngleDegrees%FullTurnDegrees);
                    double massVectorNPlus1 =
                        (MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.AngleDegrees%FullTurnDegrees);
                    return Math.Max(PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN),
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1));
                }
            }
        }

        /// <summary>
        /// Same close test as the left-plane colour, run over the static-balance marker angles and
        /// visibilities. The third term lists its operands in another order but gives the same sum.
        /// Worked example, taking FullTurnDegrees as 360: a marker at 0.1 with the part at 359.9
        /// gives 0.1 + 360 - 359.9 = 0.2, which counts as close.
        /// </summary>
        public Brush VMStaticBalanceGaugePartAnglePointerColor
        {
            get
            {
                double currentAngle = VMPartAngleDegrees;
                for (int markerNumber = 0; markerNumber < NumberOfHoleMarkers; markerNumber++)
                {
                    if (_vmStaticBalanceGaugeHoleMarkerVisibility[markerNumber] == Visibility.Visible &&
                        (Math.Abs(_vmStaticBalanceGaugeHoleMarkerAngles[markerNumber] - currentAngle) <= 0.5 ||
                         FullTurnDegrees - _vmStaticBalanceGaugeHoleMarkerAngles[markerNumber] + currentAngle <= 0.5 ||
                         _vmStaticBalanceGaugeHoleMarkerAngles[markerNumber] + FullTurnDegrees - currentAngle <= 0.5))
                        return (SolidColorBrush)App.Current.Resources["PartAngleCloseBrush"];
                }
                return (SolidColorBrush)App.Current.Resources["PartAngleFarBrush"];
            }
        }
        #endregion //StaticBalanceMarkers

        #region RightPlaneMarkers
        /// <summary>
        /// Right-plane pointer. Both sector angles go through the modulo FullTurnDegrees step, as
        /// in the static getters, and the larger opacity is used.
        /// </summary>
        public double VMRightPlaneGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMRightSectorQuantizationOn)
                    return
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMRightPlaneMassMarkerAngleDegrees);
                else
                {
                    double massVectorN =
                        (MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.AngleDegrees%FullTurnDegrees);
                    double massVectorNPlus1 =
                        (MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees%FullTurnDegrees);
                    return Math.Max(PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN),
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1));
                }
            }
        }

        /// <summary>
        /// Same close test as the left and static colours, over the right-plane marker arrays, and
        /// the first visible close marker returns the close brush. The comparisons read the part
        /// angle through VMPartAngleDegrees.
        /// </summary>
        public Brush VMRightPlaneGaugePartAnglePointerColor
        {
            get
            {
                double currentAngle = VMPartAngleDegrees;
                for (int markerNumber = 0; markerNumber < NumberOfHoleMarkers; markerNumber++)
                {
                    if (_vmRightGaugeHoleMarkerVisibility[markerNumber] == Visibility.Visible &&
                        (Math.Abs(_vmRightGaugeHoleMarkerAngles[markerNumber] - VMPartAngleDegrees) <= 0.5 ||
                         FullTurnDegrees - _vmRightGaugeHoleMarkerAngles[markerNumber] + VMPartAngleDegrees <= 0.5 ||
                         _vmRightGaugeHoleMarkerAngles[markerNumber] + FullTurnDegrees - VMPartAngleDegrees <= 0.5))
                        return (SolidColorBrush) App.Current.Resources["PartAngleCloseBrush"];
                }
                return (SolidColorBrush)App.Current.Resources["PartAngleFarBrush"];
            }
        }
        #endregion //RightPlaneMarkers

        #region LeftCoupleMarkers
        /// <summary>
        /// Left-couple pointer. Same scheme as the other gauges, gated by
        /// VMLeftCoupleQuantizationOn, with both sector angles reduced modulo FullTurnDegrees.
        /// </summary>
        public double VMLeftCoupleGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMLeftCoupleQuantizationOn)
                    return
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMLeftCoupleMassMarkerAngleDegrees);
                else
                {
                    double massVectorN =
                        (MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.AngleDegrees%FullTurnDegrees);
                    double massVectorNPlus1 =
                        (MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees%FullTurnDegrees);
                    return Math.Max(PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN),
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1));
                }
            }
        }
        #endregion //LeftCoupleMarkers

        #region RightCoupleMarkers
        /// <summary>
        /// Right-couple pointer. Same scheme, gated by VMRightCoupleQuantizationOn. The opacity
        /// compares the part angle with the right-couple mass marker or with both sector vectors,
        /// and the larger opacity is used.
        /// </summary>
        public double VMRightCoupleGaugePartAnglePointerOpacity
        {
            get
            {
                if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
                    return 0.0;
                else if (!VMRightCoupleQuantizationOn)
                    return
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, VMRightCoupleMassMarkerAngleDegrees);
                else
                {
                    // Right-couple sector angles are likewise passed without the modulo FullTurnDegrees
                    // step.
                    double massVectorN = (MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.AngleDegrees);
                    double massVectorNPlus1 =
                        (MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees);
                    return Math.Max(PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorN),
                        PointerOpacityFromAngleDelta(VMPartAngleDegrees, massVectorNPlus1));
                }
            }
        }
        #endregion //RightCoupleMarkers

        #endregion //Subgauges

        #endregion //GaugesView
        #endregion //MeasurementView


    }

}
