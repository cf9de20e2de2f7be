/*
 * Exposes the balancer model to WPF bindings. The constructor subscribes a handler to
 * PropertyChanged on the LegacyModel, on its sub-objects and on this object itself. Each handler
 * maps a source property name to change notifications for the VM-prefixed properties built from
 * it. The units, job, part, sensors and keyboard options come from a ViewModelRoot through
 * LoadViewModel, which runs in the constructor and again on App.Current.LoadViewModelEvent. Init
 * must be called separately to supply the three correction gauge scales, and Dispose saves the
 * settings through App.Current.
 */
namespace Balancer
{
    using PhysicsUnits;

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    using NLog;

    using Utilities;
    using ActiproSoftware.Windows;

    using ActiproSoftware.Windows.Controls.Gauge;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Shapes;

    /// <summary>
    /// MVVM ViewModel for Balancer Application.
    /// </summary>
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        #region Private Fields

        double _vmLeftPlaneRotorPart1StartAngleDegrees;
        double _vmLeftPlaneRotorPart1EndAngleDegrees;
        double _vmLeftPlaneRotorPart2StartAngleDegrees;
        double _vmLeftPlaneRotorPart2EndAngleDegrees;
        double _vmRightPlaneRotorPart1StartAngleDegrees;
        double _vmRightPlaneRotorPart1EndAngleDegrees;
        double _vmRightPlaneRotorPart2StartAngleDegrees;
        double _vmRightPlaneRotorPart2EndAngleDegrees;
        double _vmStaticBalanceRotorPart1StartAngleDegrees;
        double _vmStaticBalanceRotorPart1EndAngleDegrees;
        double _vmStaticBalanceRotorPart2StartAngleDegrees;
        double _vmStaticBalanceRotorPart2EndAngleDegrees;
        
        double _vmLeftPlaneHolePatternArcPart1StartAngleDegrees;
        double _vmLeftPlaneHolePatternArcPart1EndAngleDegrees;
        double _vmLeftPlaneHolePatternArcPart2StartAngleDegrees;
        double _vmLeftPlaneHolePatternArcPart2EndAngleDegrees;
        double _vmRightPlaneHolePatternArcPart1StartAngleDegrees;
        double _vmRightPlaneHolePatternArcPart1EndAngleDegrees;
        double _vmRightPlaneHolePatternArcPart2StartAngleDegrees;
        double _vmRightPlaneHolePatternArcPart2EndAngleDegrees;
        double _vmStaticBalanceHolePatternArcPart1StartAngleDegrees;
        double _vmStaticBalanceHolePatternArcPart1EndAngleDegrees;
        double _vmStaticBalanceHolePatternArcPart2StartAngleDegrees;
        double _vmStaticBalanceHolePatternArcPart2EndAngleDegrees;
        #endregion

        #region Public Fields

        /// <summary>
        /// Public fields, not properties, so assigning them raises no change notification; MODEL is
        /// set only by the constructor here.
        /// </summary>
        public LegacyModel MODEL;
        public ViewModel.Units units;
        ViewModel.Sensors sensors;
        public Balancer.ViewModel.Part part;
        ViewModel.KeyboardOptions keyboardOptions;

        private const double FullTurnDegrees = 360;
        private const double Almost0 = 0 + 0.0001;

        private const double DiamScaleFactor = 10000;

        /// <summary>
        /// Sets the length of each of the six hole-marker arrays below, so valid marker indexes run
        /// from 0 to 9.
        /// </summary>
        const int NumberOfHoleMarkers = 10;

        private const double anglePointerTransparent = 0;
        private const double anglePointerSolid = 100;

        private const int ShowAngleBelowRPMThreshold = 30; // below this RPM, angle text may disappear from screen, so input can be done elseware (like on large display).

        /// <summary>
        /// Created hidden by the constructor and shown again by VMOpenMessagesPopup, so one window
        /// instance is reused rather than a new one opened on each request.
        /// </summary>
        private Window MessagesPopup;

        /// <summary>
        /// These stay null until Init is called, because the constructor does not set them; code
        /// that reads them must run after Init.
        /// </summary>
        public CircularScale LPCorrectionGaugeScale;
        public CircularScale RPCorrectionGaugeScale;
        public CircularScale SBCorrectionGaugeScale;

        private const int _degreesPerRev = 360;
        public const double _rotatingGaugeFaceStartAngle = 270;
        public const double _gaugeMarkerStartAngle = 180;
        public const double _gaugeAddMassAngleCompensation = 180;

        private int _vFDOutputLevelInput;

        private const string SettingsFilename = "user.config";

        #endregion

        #region Properties

        /// <summary>
        /// Rebuilt on every read, so it follows any change to Provisional.BalancerAppLocation. The
        /// relative part uses a backslash separator and is not rooted, so Path.Combine places it
        /// under that location.
        /// </summary>
        private string DataFile
        {
            get
            {
                return System.IO.Path.Combine(Provisional.BalancerAppLocation, @"Data\BalancerData.xml");
            }
        }

        /// <summary>
        /// Reads App.Current on every access rather than caching the object, so bindings always see
        /// the application's current DaqStatus instance.
        /// </summary>
        public ViewModel.DaqStatus DaqStatus
        {
            get { return App.Current.DaqStatus; }
        }

        /// <summary>
        /// The setter is private, and LoadViewModel is the only place here that assigns it, taking
        /// the value from the ViewModelRoot it receives.
        /// </summary>
        public ViewModel.Job Job { get; private set; }

        #endregion

        #region MVVM Bindings

        #region Private Fields

        private PhysicsUnits.Length _lengthUnitsTemp = new Length();
        private PhysicsUnits.Mass _massUnitsTemp = new PhysicsUnits.Mass();
        private PhysicsUnits.Moment _momentUnitsTemp = new PhysicsUnits.Moment();
        private PhysicsUnits.Force _forceUnitsTemp = new PhysicsUnits.Force();
        private PhysicsUnits.Angle _angleUnitsTemp = new PhysicsUnits.Angle();


        /// <summary>
        /// The angle and visibility arrays are kept in pairs per gauge (left, right, static
        /// balance); the same index in each pair describes the same hole marker.
        /// </summary>
        double[] _vmLeftGaugeHoleMarkerAngles = new double[NumberOfHoleMarkers];

        Visibility[] _vmLeftGaugeHoleMarkerVisibility = new Visibility[NumberOfHoleMarkers];

        double[] _vmRightGaugeHoleMarkerAngles = new double[NumberOfHoleMarkers];

        Visibility[] _vmRightGaugeHoleMarkerVisibility = new Visibility[NumberOfHoleMarkers];

        double[] _vmStaticBalanceGaugeHoleMarkerAngles = new double[NumberOfHoleMarkers];

        Visibility[] _vmStaticBalanceGaugeHoleMarkerVisibility = new Visibility[NumberOfHoleMarkers];

        #endregion

        #endregion
        
        #region Local Fields

        /// <summary>
        /// Starting values for inputs the view edits.
        /// </summary>
        private EncoderDirections _encoderDirectionInput = EncoderDirections.Normal;
        /// <summary>
        /// At startup, Mode1 is the only mode flag set to true, and S1S2 is the only sensor-pair
        /// flag set to true.
        /// </summary>
        private bool _mode1Checked = true;
        private bool _mode2Checked = false;
        private bool _mode3Checked = false;
        private bool _mode4Checked = false;
        private bool _s1S2Checked = true;
        private bool _s2S3Checked = false;
        private bool _s1S3Checked = false;

        /// <summary>
        /// A public field with no notification, so bindings are not told when it changes; it starts
        /// false until something sets it.
        /// </summary>
        public bool VMHaveMeasured = false;

        private int _encoderResolutionInput = 360;
        private bool _motorRunInput = false;
        private bool _motorForwardInput = true;
        private bool _setOut1TESTInput = false;
        private bool _setOut2TESTInput = false;
        private bool _setOut3TESTInput = false;

        /// <summary>
        /// Default test-measurement limits; the minimum RPM threshold (750) is below the maximum
        /// (1400), and one revolution with 4 index samples per revolution is measured.
        /// </summary>
        private double TESTMeasurementTimeoutInput = 15;
        private int TESTMeasurementMaxRPMThresholdInput = 1400;
        private int TESTMeasurementMinRPMThresholdInput = 750;
        private int TESTMeasurementRevolutionsInput = 1;
        private int TESTMeasurementIndexSamplesPerRevInput = 4;
        #endregion

        #region Constructor

        public LegacyViewModel(LegacyModel BalModel)
        {
            // Registers this instance in Provisional before anything else runs, so code reached
            // through the calls below can already find it.
            Provisional.viewModel = this;

            MessagesPopup = new UserControls.Messages();
            MessagesPopup.Hide();

            // Loads the units, job, part and other settings from the current ViewModelRoot now;
            // the event subscription on the next line repeats this whenever the application loads
            // new settings later.
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += new ViewModel.LoadViewModelEventHandler(LoadViewModel);
            // DaqStatus lives as long as the application, so it is subscribed once.
            DaqStatus.PropertyChanged += DaqStatusPropertyChangedHandler;
            // After a load, this event triggers UpdateBindingTargets, which refreshes every
            // binding with a null property name.
            App.Current.UpdateBindingTargetsEvent += UpdateBindingTargets;

            for (int i = 0; i < _vmLeftGaugeHoleMarkerAngles.Length; i++)
            {
                _vmLeftGaugeHoleMarkerAngles[i] = 0;
            }
            // Visibility.Visible is the enum's zero value, so a new array would show all ten
            // markers; these loops collapse every marker until its angle and visibility are set.
            for (int i = 0; i < _vmLeftGaugeHoleMarkerVisibility.Length; i++)
            {
                _vmLeftGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }
            for (int i = 0; i < _vmRightGaugeHoleMarkerAngles.Length; i++)
            {
                _vmRightGaugeHoleMarkerAngles[i] = 0;
            }
            for (int i = 0; i < _vmRightGaugeHoleMarkerVisibility.Length; i++)
            {
                _vmRightGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }
            for (int i = 0; i < _vmStaticBalanceGaugeHoleMarkerAngles.Length; i++)
            {
                _vmStaticBalanceGaugeHoleMarkerAngles[i] = 0;
            }
            for (int i = 0; i < _vmStaticBalanceGaugeHoleMarkerVisibility.Length; i++)
            {
                _vmStaticBalanceGaugeHoleMarkerVisibility[i] = Visibility.Collapsed;
            }

            // MODEL must be assigned before the subscriptions below, since each one reads a
            // sub-object from it.
            MODEL = BalModel;

            // Listening to its own PropertyChanged lets this object pass a change on to properties
            // derived from it; see VMPropertyChangedHandler.
            PropertyChanged += VMPropertyChangedHandler;
            // One handler per model sub-object; each receives that object's property names and
            // turns them into notifications for the matching VM properties.
            MODEL.ENC.PropertyChanged += ENCPropertyChangedHandler;
            MODEL.FW.PropertyChanged += FWPropertyChangedHandler;
            MODEL.DRIVER.PropertyChanged += DRIVERPropertyChangedHandler;
            MODEL.GPIO.PropertyChanged += GPIOPropertyChangedHandler;
            MODEL.MEAS.PropertyChanged += MEASPropertyChangedHandler;
            MODEL.SWITCH.PropertyChanged += SWITCHPropertyChangedHandler;
            MODEL.SENS.PropertyChanged += SENSPropertyChangedHandler;
            MODEL.VFD.PropertyChanged += VFDPropertyChangedHandler;
            MODEL.PropertyChanged += MODELPropertyChangedHandler;
            MODEL.PART.PropertyChanged += PARTPropertyChangedHandler;
            MODEL.MACHINE.PropertyChanged += MACHINEPropertyChangedHandler;
            MODEL.MEAS.BalCalc.PropertyChanged += CALCSPropertyChangedHandler;
            MODEL.DRILL.PropertyChanged += DRILLPropertyChangedHandler;
            MODEL.SLUG.PropertyChanged += SLUGPropertyChangedHandler;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the gauge scales that the view creates, so the view model can reach them; it must
        /// be called before any of the three scale fields is used.
        /// </summary>
        internal void Init(CircularScale LPGScale, CircularScale RPGScale, CircularScale SBGScale)
        {
            LPCorrectionGaugeScale = LPGScale;
            RPCorrectionGaugeScale = RPGScale;
            SBCorrectionGaugeScale = SBGScale;
        }

        /// <summary>
        /// Saves the application settings through UpdateUserSettings when the view model is
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            logger.Trace("updating ViewModel User settings from ~ViewModel destructor");
            UpdateUserSettings();
        }

        /// <summary>
        /// The event-handler overload for App.Current.LoadViewModelEvent; it passes the event's
        /// viewModel to the private overload.
        /// </summary>
        public void LoadViewModel(object sender, ViewModel.LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        /// <summary>
        /// Raised last after settings, a job or a part were loaded, once the model's objects follow
        /// the load too: a null name tells the bindings that every property changed, so they show
        /// the loaded values.
        /// </summary>
        private void UpdateBindingTargets(object sender, ViewModel.UpdateBindingTargetsEventArgs e)
        {
            NotifyPropertyChanged((string)null);
        }

        /// <summary>
        /// Shows the popup that the constructor created and hid; repeated calls show the same
        /// window.
        /// </summary>
        public void VMOpenMessagesPopup()
        {
            MessagesPopup.Show();
        }

        /// <summary>
        /// The CancelEventArgs is left as is, so closing the window is not cancelled, and the whole
        /// application is shut down.
        /// </summary>
        public void VMWindowClosing(object o, CancelEventArgs e)
        {
            App.Current.Shutdown();
        }

        /// <summary>
        /// Only the units object is reset here; the job, part and sensors are left unchanged.
        /// </summary>
        public void Reset()
        {
            logger.Debug("ViewModel Reset:");
            units.Reset();
            logger.Debug("ViewModel Reset Complete.");
        }

        /// <summary>
        /// Delegates to App.Current.SaveSettings; Dispose also reaches this method.
        /// </summary>
        public void UpdateUserSettings()
        {
            App.Current.SaveSettings();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Takes each settings object from the given root, replacing the references held before, so
        /// later reads of units, Job, part and sensors use the newly loaded objects.
        /// </summary>
        private void LoadViewModel(ViewModel.ViewModelRoot viewModel)
        {
            units = viewModel.units;
            keyboardOptions = viewModel.keyboardOptions;
            Job = viewModel.job;
            part = viewModel.part;
            sensors = viewModel.sensors;

            // Subscribes to the units object that is current at the time of this call.
            units.PropertyChanged += ViewUnitsPropertyChangedHandler;
            logger.Trace("ViewModel subscribed to ViewUnits property changed event");
        }

        /// <summary>
        /// Handle view model events.
        /// </summary>
        private void VMPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // A null name is the full refresh raised by UpdateBindingTargets; returning early
            // keeps it out of the switch, where it would reach the default branch and be logged.
            if (e.PropertyName == null)
                return;

            // Maps a changed VM property to the properties derived from it; names not listed are
            // logged only at Trace level, because most own changes need no follow-up.
            switch (e.PropertyName)
            {

                // VMBalancerState is notified when either the emergency-stop or the calibrated
                // flag changes, so the state display is recomputed on a change to either one.
                case "VMEStopActive":
                case "VMCalibrated":
                    NotifyPropertyChanged(() => VMBalancerState);
                    break;

                // Each sectorized mass-vector angle has a gauge marker counterpart; a change to
                // the raw angle notifies only its own marker, N or N+1, for the same plane.
                case "VMLeftPlaneProBalSectorizedMassVectorNAngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    break;

                case "VMLeftPlaneProBalSectorizedMassVectorNPlus1AngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    break;

                case "VMRightPlaneProBalSectorizedMassVectorNAngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    break;

                case "VMRightPlaneProBalSectorizedMassVectorNPlus1AngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    break;

                case "VMStaticUnbalanceProBalSectorizedMassVectorNAngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees);
                    break;

                case "VMStaticUnbalanceProBalSectorizedMassVectorNPlus1AngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    break;

                case "VMLeftCoupleSectorizedMassVectorNAngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    break;

                case "VMLeftCoupleSectorizedMassVectorNPlus1AngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    break;

                case "VMRightCoupleSectorizedMassVectorNAngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    break;

                case "VMRightCoupleSectorizedMassVectorNPlus1AngleDegrees":
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    break;

                // The tolerance mass is notified whenever the tolerance moment or the correction
                // radius changes, so it is recomputed when either value moves; the mass case then
                // refreshes its own strings.
                case "VMStaticUnbalanceToleranceMoment":
                    NotifyPropertyChanged("VMStaticUnbalanceToleranceMomentViewUnitsString");
                    NotifyPropertyChanged("VMStaticUnbalanceToleranceMass");
                    break;

                // A change to the radius notifies both the tolerance mass and the radius's display
                // string.
                case "VMStaticUnbalanceCorrectionRadius":
                    NotifyPropertyChanged("VMStaticUnbalanceToleranceMass");
                    NotifyPropertyChanged("VMStaticUnbalanceCorrectionRadiusString");
                    break;

                // The static tolerance mass notifies its units string as well as its value string;
                // the left and right cases below notify only the value string.
                case "VMStaticUnbalanceToleranceMass":
                    NotifyPropertyChanged("VMStaticUnbalanceToleranceMassString");
                    NotifyPropertyChanged("VMStaticUnbalanceToleranceMassUnitsString");
                    break;

                // The same moment, radius and mass chain as the static case, here for the left
                // plane; the right plane follows the same pattern below.
                case "VMLeftTolerancePlaneUnbalanceToleranceMoment":
                    NotifyPropertyChanged("VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString");
                    NotifyPropertyChanged("VMLeftUnbalanceToleranceMass");
                    break;

                case "VMLeftPlaneCorrectionRadius":
                    NotifyPropertyChanged("VMLeftUnbalanceToleranceMass");
                    NotifyPropertyChanged("VMLeftPlaneCorrectionRadiusString");
                    break;

                // This is the last step of the left-plane chain, reached after a moment or radius
                // change notifies the mass.
                case "VMLeftUnbalanceToleranceMass":
                    NotifyPropertyChanged("VMLeftUnbalanceToleranceMassString");
                    break;

                case "VMRightTolerancePlaneUnbalanceToleranceMoment":
                    NotifyPropertyChanged("VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString");
                    NotifyPropertyChanged("VMRightUnbalanceToleranceMass");
                    break;

                case "VMRightPlaneCorrectionRadius":
                    NotifyPropertyChanged("VMRightUnbalanceToleranceMass");
                    NotifyPropertyChanged("VMRightPlaneCorrectionRadiusString");
                    break;

                case "VMRightUnbalanceToleranceMass":
                    NotifyPropertyChanged("VMRightUnbalanceToleranceMassString");
                    break;

                // Unlisted names are logged at Trace level only, because many VM properties raise
                // changes that need no follow-up.
                default:
                    logger.Trace("UNHANDLED VM VM {0} event (low priority).", e.PropertyName);
                    break;
            }
        }

        /// <summary>
        /// Handle model events.
        /// </summary>
        private void ENCPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The same null guard as the VM handler: a null name is ignored instead of reaching
            // the Warn log.
            if (e.PropertyName == null)
                return;

            switch (e.PropertyName)
            {
                // ignoring all Default warnings originating in SET_GET.
                case "EncoderCountDefault":
                case "EncoderDirectionDefault":
                case "EncoderLocationDefault":
                case "EncoderResolutionDefault":
                case "UsingEncoderIndexDefault":
                    break;


                // Each encoder count change refreshes every property shown here: the part angle,
                // the gauge dials, the pointer opacities and colours, and the angle and units
                // strings for each plane. This fan-out runs on every count, so adding properties
                // here adds work to each encoder update.
                case "EncoderCount":
                    NotifyPropertyChanged(() => VMEncoderCount);
                    NotifyPropertyChanged(() => VMPartAngleDegrees);
                    NotifyPropertyChanged(() => VMPartAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugePartAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRotatingDialPartAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerColor);

                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerColor);

                    NotifyPropertyChanged(() => VMUnbalanceGaugePartAnglePointerOpacity);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);

                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);

                    NotifyPropertyChanged(() => VMLeftSensorGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightSensorGaugePartAnglePointerOpacity);

                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    break;

                case "EncoderDirection":
                    NotifyPropertyChanged(() => VMEncoderDirection);
                    break;

                // VMMeasurementMode is notified both here and under UsingEncoderIndex, so it is
                // refreshed when either the encoder location or the index usage changes.
                case "EncoderLocation":
                    NotifyPropertyChanged(() => VMEncoderLocation);
                    NotifyPropertyChanged(() => VMMeasurementMode);
                    break;

                case "EncoderResolution":
                    NotifyPropertyChanged(() => VMEncoderResolution);
                    break;

                // Changing whether the encoder index is used also notifies VMMeasurementMode,
                // matching the EncoderLocation case above.
                case "UsingEncoderIndex":
                    NotifyPropertyChanged(() => VMUsingEncoderIndex);
                    NotifyPropertyChanged(() => VMMeasurementMode);
                    break;

                // Unknown encoder names are logged as warnings, which is why the Default-suffixed
                // names above are listed explicitly with no action.
                default:
                    logger.Warn("UNHANDLED VM Encoder {0} event.", e.PropertyName);
                    break;
            }
        }

        #region DRIVERPropertyChangedHandler

        /// <summary>
        /// Maps the driver's version parts to their VM properties; each version part also notifies
        /// VMDriverVersionString, so the combined string is refreshed whichever part changes.
        /// </summary>
        private void DRIVERPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null)
                return;

            switch (e.PropertyName)
            {
                case "Major":
                    NotifyPropertyChanged(() => VMDriverMajor);
                    NotifyPropertyChanged(() => VMDriverVersionString);
                    break;

                case "Minor":
                    NotifyPropertyChanged(() => VMDriverMinor);
                    NotifyPropertyChanged(() => VMDriverVersionString);
                    break;

                case "Build":
                    NotifyPropertyChanged(() => VMDriverBuild);
                    NotifyPropertyChanged(() => VMDriverVersionString);
                    break;

                case "Version":
                    NotifyPropertyChanged(() => VMDriverVersion);
                    NotifyPropertyChanged(() => VMDriverVersionString);
                    break;

                case "Info":
                    NotifyPropertyChanged(() => VMDriverInfo);
                    NotifyPropertyChanged(() => VMDriverVersionString);
                    break;

                // CPUID changes notify only their string form, not the version string.
                case "CPUID":
                    NotifyPropertyChanged(() => VMCPUIDString);
                    break;

                // Unlisted driver names are logged at Debug level, while the firmware and GPIO
                // handlers log theirs as warnings.
                default:
                    logger.Debug("UNHANDLED VM Driver {0} event.", e.PropertyName);
                    break;
            }
        }

        #endregion

        #region FWPropertyChangedHandler

        /// <summary>
        /// Follows the same pattern as the driver handler: each firmware version part refreshes
        /// both its own property and VMFirmwareVersionString.
        /// </summary>
        private void FWPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null)
                return;

            switch (e.PropertyName)
            {
                case "Major":
                    NotifyPropertyChanged(() => VMFirmwareMajor);
                    NotifyPropertyChanged(() => VMFirmwareVersionString);
                    break;

                case "Minor":
                    NotifyPropertyChanged(() => VMFirmwareMinor);
                    NotifyPropertyChanged(() => VMFirmwareVersionString);
                    break;

                case "Build":
                    NotifyPropertyChanged(() => VMFirmwareBuild);
                    NotifyPropertyChanged(() => VMFirmwareVersionString);
                    break;

                case "Version":
                    NotifyPropertyChanged(() => VMFirmwareVersion);
                    NotifyPropertyChanged(() => VMFirmwareVersionString);
                    break;

                case "Info":
                    NotifyPropertyChanged(() => VMFirmwareInfo);
                    NotifyPropertyChanged(() => VMFirmwareVersionString);
                    break;

                // The feature set is notified on its own; it does not touch the version string.
                case "FeatureSet":
                    NotifyPropertyChanged(() => VMFirmwareFeatureSet);
                    break;

                // Unlisted firmware names are logged as warnings.
                default:
                    logger.Warn("UNHANDLED VM Firmware {0} event.", e.PropertyName);
                    break;
            }
        }

        #endregion

        #region GPIOPropertyChangedHandler

        /// <summary>
        /// Maps the hardware input, switch and output names one to one onto their VM Active
        /// properties; the encoder and opto names are listed only to keep them out of the warning
        /// log.
        /// </summary>
        private void GPIOPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null)
                return;

            switch (e.PropertyName)
            {
                case "EncoderIndex":
                case "EncoderPhaseA":
                case "EncoderPhaseB":
                case "OptoInput":
                    // ignore, these events are undergoing replacement.
                    break;

                // Each input, button, DIP switch and output notifies only its own Active property;
                // none has a derived property to refresh.
                case "Input1":
                    NotifyPropertyChanged(() => VMInput1Active);
                    break;
                case "Input2":
                    NotifyPropertyChanged(() => VMInput2Active);
                    break;
                case "Input3":
                    NotifyPropertyChanged(() => VMInput3Active);
                    break;
                case "PushButton":
                    NotifyPropertyChanged(() => VMPushButtonActive);
                    break;
                case "DipSwitch1":
                    NotifyPropertyChanged(() => VMDipSwitch1Active);
                    break;
                case "DipSwitch2":
                    NotifyPropertyChanged(() => VMDipSwitch2Active);
                    break;
                case "DipSwitch3":
                    NotifyPropertyChanged(() => VMDipSwitch3Active);
                    break;
                case "DipSwitch4":
                    NotifyPropertyChanged(() => VMDipSwitch4Active);
                    break;
                case "Output1":
                    NotifyPropertyChanged(() => VMOutput1Active);
                    break;
                case "Output2":
                    NotifyPropertyChanged(() => VMOutput2Active);
                    break;
                case "Output3":
                    NotifyPropertyChanged(() => VMOutput3Active);
                    break;
                // Any GPIO name not listed above, including a new signal added to the model,
                // arrives here and is logged as a warning.
                default:
                    logger.Warn("UNHANDLED VM GPIO {0} event.", e.PropertyName);
                    break;
            }
        }
        #endregion

        #endregion

    }
} 
