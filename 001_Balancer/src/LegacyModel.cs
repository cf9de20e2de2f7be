using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Docking;
using NLog;

namespace Balancer
{
    /// <summary>
    /// The model that runs the machine: it holds the legacy sub-objects the view model and the
    /// calculations work on (PART, MACHINE, SENS, MEAS, DRILL, SLUG, ENC, VFD, GPIO, SWITCH, FW,
    /// DRIVER) and drives the DAQ controller through DAQM. BalancerMain creates it, sets VM, calls
    /// RegisterEvents, and later InitBalancer and ShutdownDAQLayer.
    /// </summary>
    public partial class LegacyModel : LamdaExpressionINotifyPropertyChanged
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private Balancer.Model.DrillProxy drill = new Balancer.Model.DrillProxy();
        private Balancer.Model.Planes planes;
        private bool _tickDAQPollInputsLogging;

        /// <summary>
        /// Builds every sub-object (all non-null afterwards) and registers itself as the current
        /// model's legacyModel.
        /// </summary>
        public LegacyModel()
        {
            logger.Debug("LegacyModel constructor called");
            Options = App.Current.Options;

            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += LoadModel;
            App.Current.DaqStatus.PropertyChanged += DaqStatus_PropertyChanged;

            PART = new Legacy.Part();
            MACHINE = new Legacy.Machine();
            SENS = new Legacy.Sensors();
            DRILL = new Legacy.Drill(drill);
            SLUG = new Legacy.Slug();
            ENC = new Legacy.Encoder(this);
            VFD = new Legacy.VFD();
            GPIO = new Legacy.GPIO();
            SWITCH = new Legacy.Switches();
            FW = new Legacy.ControllerVersion();
            DRIVER = new Legacy.ControllerVersion();
            MEAS = new Legacy.Measurement(PART, MACHINE, SENS, this);

            PART.PropertyChanged += PART_PropertyChanged;

            DAQM = new DAQMessaging(Properties.Settings.Default.DAQEndpoint);

            pollTimer = new DispatcherTimer();
            pollTimer.Interval = TimeSpan.FromMilliseconds(DAQPollPeriodMs);
            pollTimer.Tick += PollTimer_Tick;
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            modelRoot.legacyModel = this;
            drill.drill = modelRoot.drill;
            planes = modelRoot.planes;
        }

        #region sub-objects

        /// <summary>
        /// The view model, set by BalancerMain right after construction.
        /// </summary>
        public LegacyViewModel VM { get; set; }

        /// <summary>
        /// The parsed command line.
        /// </summary>
        public CommandLineOptions Options { get; private set; }

        /// <summary>
        /// The DAQ controller messaging.
        /// </summary>
        public DAQMessaging DAQM { get; private set; }

        public Legacy.Part PART { get; private set; }
        public Legacy.Machine MACHINE { get; private set; }
        public Legacy.Sensors SENS { get; private set; }
        public Legacy.Measurement MEAS { get; private set; }
        public Legacy.Drill DRILL { get; private set; }
        public Legacy.Slug SLUG { get; private set; }
        public Legacy.Encoder ENC { get; private set; }
        public Legacy.VFD VFD { get; private set; }
        public Legacy.GPIO GPIO { get; private set; }
        public Legacy.Switches SWITCH { get; private set; }
        public Legacy.ControllerVersion FW { get; private set; }
        public Legacy.ControllerVersion DRIVER { get; private set; }

        #endregion

        #region properties

        private ViewModel.DaqStatus DaqStatus
        {
            get { return App.Current.DaqStatus; }
        }

        /// <summary>
        /// Encoder counts per part revolution as the DAQ measured them (MeasurePositionResolution).
        /// </summary>
        public int PartPositionResolution
        {
            get { return PART.PartPositionResolution; }
            set { PART.PartPositionResolution = value; }
        }

        /// <summary>
        /// Logs the inputs of every poll.
        /// </summary>
        public bool TickDAQPollInputsLogging
        {
            get { return _tickDAQPollInputsLogging; }
            set
            {
                if (value != _tickDAQPollInputsLogging)
                {
                    _tickDAQPollInputsLogging = value;
                    NotifyPropertyChanged(() => TickDAQPollInputsLogging);
                }
            }
        }

        /// <summary>
        /// Correction by adding (true) or removing mass, per plane of the current model; set through
        /// the view model's plane, whose AddMass change BalanceCalc recalculates that plane on.
        /// </summary>
        public bool LeftPlaneProBalAddMass
        {
            get { return planes.leftPlane.addMass; }
            set
            {
                App.Current.ViewModel.planes.LeftPlane.AddMass = value;
                NotifyPropertyChanged(() => LeftPlaneProBalAddMass);
            }
        }

        public bool RightPlaneProBalAddMass
        {
            get { return planes.rightPlane.addMass; }
            set
            {
                App.Current.ViewModel.planes.RightPlane.AddMass = value;
                NotifyPropertyChanged(() => RightPlaneProBalAddMass);
            }
        }

        public bool StaticUnbalanceProBalAddMass
        {
            get { return planes.staticUnbalance.addMass; }
            set
            {
                App.Current.ViewModel.planes.StaticUnbalance.AddMass = value;
                NotifyPropertyChanged(() => StaticUnbalanceProBalAddMass);
            }
        }

        public bool LeftCoupleAddMass
        {
            get { return planes.leftCouple.addMass; }
            set
            {
                App.Current.ViewModel.planes.LeftCouple.AddMass = value;
                NotifyPropertyChanged(() => LeftCoupleAddMass);
            }
        }

        public bool RightCoupleAddMass
        {
            get { return planes.rightCouple.addMass; }
            set
            {
                App.Current.ViewModel.planes.RightCouple.AddMass = value;
                NotifyPropertyChanged(() => RightCoupleAddMass);
            }
        }

        /// <summary>
        /// The part's resolution is raised again as the model's, which the angle displays follow.
        /// </summary>
        private void PART_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PartPositionResolution")
                NotifyPropertyChanged(() => PartPositionResolution);
        }

        /// <summary>
        /// Polling follows DaqStatus.IsPolling; both DaqStatus flags are raised again as the
        /// model's DAQPolling and DAQHardwareInitialized.
        /// </summary>
        private void DaqStatus_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsPolling":
                    pollTimer.IsEnabled = DaqStatus.IsPolling;
                    logger.Debug("DAQ polling {0}", DaqStatus.IsPolling ? "started" : "stopped");
                    NotifyPropertyChanged("DAQPolling");
                    break;
                case "IsInitialized":
                    NotifyPropertyChanged("DAQHardwareInitialized");
                    break;
            }
        }

        #endregion

        #region life cycle

        /// <summary>
        /// Joins what needs the view model: the calculation's unit vectors. Each new MData is joined
        /// to the view model when its data are fetched (DAQCommandGetMeasurementData).
        /// </summary>
        public void RegisterEvents()
        {
            MEAS.BalCalc.CreateUnitsVectorsAndSubscribeToViewUnitChanges(VM);
        }

        /// <summary>
        /// Starts the DAQ layer named on the command line: the DAQ process (DAQProcessPath for
        /// DAQSim, DAQDriverProcessPath for DAQDriver), then the controller's
        /// subsystem, versions and configuration from the settings; then input polling unless
        /// --TimerPollingOff. With layer None nothing is started.
        /// </summary>
        public void InitBalancer()
        {
            logger.Debug("InitBalancer: DAQ layer {0}", Options.DAQLayer);
            if (Options.DAQLayer == DAQLayer.None)
            {
                logger.Warn("No DAQ layer started; the machine is not connected.");
                return;
            }

            // DAQSim: the DAQ server the build puts beside Balancer.exe; DAQDriver: the real controller's driver.
            string daqProcess = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Options.DAQLayer == DAQLayer.DAQSim
                ? Properties.Settings.Default.DAQProcessPath : Properties.Settings.Default.DAQDriverProcessPath);
            Provisional.StartProcess(daqProcess, Options.DAQCmdLineArgs, Options.VisibleDAQWindow);

            if (!DAQCommandInitDAQSubsystem())
            {
                logger.Error("DAQ subsystem not initialized; the machine is not connected.");
                return;
            }
            DAQCommandGetControllerVersions();
            SendDAQConfigFromSettings();
            DaqStatus.IsInitialized = true;
            logger.Info("DAQ hardware initialized.");

            if (!Options.DAQTimerPollingOff)
                DaqStatus.IsPolling = true;
        }

        /// <summary>
        /// Stops polling and shuts the controller's subsystem down, which ends the DAQ process.
        /// </summary>
        public void ShutdownDAQLayer()
        {
            logger.Debug("ShutdownDAQLayer");
            DaqStatus.IsPolling = false;
            if (DaqStatus.IsInitialized)
            {
                DAQCommandShutdownDAQSubsystem();
                DaqStatus.IsInitialized = false;
            }
            DAQM.Dispose();
        }

        /// <summary>
        /// After settings, a job or a part were loaded: the model's own values are raised again and
        /// an initialized DAQ gets the loaded configuration.
        /// </summary>
        public void RestoreAppState()
        {
            logger.Debug("RestoreAppState");
            NotifyPropertyChanged(() => PartPositionResolution);
            NotifyPropertyChanged(() => LeftPlaneProBalAddMass);
            NotifyPropertyChanged(() => RightPlaneProBalAddMass);
            NotifyPropertyChanged(() => StaticUnbalanceProBalAddMass);
            NotifyPropertyChanged(() => LeftCoupleAddMass);
            NotifyPropertyChanged(() => RightCoupleAddMass);
            if (DaqStatus.IsInitialized)
                SendDAQConfigFromSettings();
        }

        /// <summary>
        /// Closes the pages this configuration does not use: the ProBal pages under Full, the Full
        /// pages and the drill tools under ProBal, and the developer pages and the full static
        /// correction page (--FSBC) unless asked for.
        /// </summary>
        public void CloseUnusedWindows(DocumentWindow balancerSetupProBal, DocumentWindow balancerSetupFull, DocumentWindow devDAQ, DocumentWindow devBits,
            DocumentWindow measureProBal, DocumentWindow partSetupProBal, DocumentWindow partSetupFull, DocumentWindow coupleProBal,
            DocumentWindow staticCorrectionFull, DocumentWindow lrCorrectionFull, ToolWindowContainer drillContainer)
        {
            if (Options.BalancerConfig == ControlConfig.Full)
            {
                balancerSetupProBal.Close();
                measureProBal.Close();
                partSetupProBal.Close();
                coupleProBal.Close();
                if (!Options.FSBC)
                    staticCorrectionFull.Close();
            }
            else
            {
                balancerSetupFull.Close();
                partSetupFull.Close();
                staticCorrectionFull.Close();
                lrCorrectionFull.Close();
                foreach (ToolWindow toolWindow in drillContainer.Items.OfType<ToolWindow>().ToList())
                    toolWindow.Close();
            }
            if (!Options.DevDAQPage)
                devDAQ.Close();
            if (!Options.DevBitsPage)
                devBits.Close();
        }

        #endregion
    }
}
