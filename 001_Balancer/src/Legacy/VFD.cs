namespace Balancer.Legacy
{
    /// <summary>
    /// The motor's variable frequency drive (MODEL.VFD) as the DAQ last reported or was told.
    /// </summary>
    public class VFD : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Part RPM at 100% drive output.
        /// </summary>
        public const int MaxVFDOutputRPMDefault = 1800;

        private bool _motorRunning;
        private bool _motorForward = true;
        private int _vfdOutputPercent;
        private Balancer.Model.Machine machine;

        /// <summary>
        /// Takes the current model's machine, which keeps MaxVFDOutputRPM in the settings, and
        /// follows later reloads.
        /// </summary>
        public VFD()
        {
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += LoadModel;
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            machine = modelRoot.machine;
        }

        public bool MotorRunning
        {
            get { return _motorRunning; }
            set { if (value != _motorRunning) { _motorRunning = value; NotifyPropertyChanged(() => MotorRunning); } }
        }

        public bool MotorForward
        {
            get { return _motorForward; }
            set { if (value != _motorForward) { _motorForward = value; NotifyPropertyChanged(() => MotorForward); } }
        }

        /// <summary>
        /// Drive output, 0 to 100%.
        /// </summary>
        public int VFDOutputPercent
        {
            get { return _vfdOutputPercent; }
            set { if (value != _vfdOutputPercent) { _vfdOutputPercent = value; NotifyPropertyChanged(() => VFDOutputPercent); } }
        }

        public int MaxVFDOutputRPM
        {
            get { return machine.maxVFDOutputRPM; }
            set { if (value != machine.maxVFDOutputRPM) { machine.maxVFDOutputRPM = value; NotifyPropertyChanged(() => MaxVFDOutputRPM); } }
        }

        /// <summary>
        /// True when the machine's RPM mode switch gives the motor to the DAQ (VFD), false for
        /// manual; a copy of SWITCH.MotorUnderDAQControl, which raises its changes.
        /// </summary>
        public bool MotorUnderDAQControl { get; set; }

        /// <summary>
        /// Stopped, forward, no output and the default maximum RPM; each value is raised, then its
        /// ...Default name.
        /// </summary>
        public void SetDefaultUserSettings()
        {
            MotorRunning = false;
            NotifyPropertyChanged("MotorRunningDefault");
            MotorForward = true;
            NotifyPropertyChanged("MotorForwardDefault");
            VFDOutputPercent = 0;
            NotifyPropertyChanged("VFDOutputPercentDefault");
            MaxVFDOutputRPM = MaxVFDOutputRPMDefault;
            NotifyPropertyChanged("MaxVFDOutputRPMDefault");
        }
    }
}
