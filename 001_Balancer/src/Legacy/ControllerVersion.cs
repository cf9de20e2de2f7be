namespace Balancer.Legacy
{
    /// <summary>
    /// Version of a part of the DAQ controller as GetControllerVersions reports it: the firmware
    /// (MODEL.FW, with its FeatureSet) or the driver (MODEL.DRIVER, with the processor's CPUID).
    /// Version is the fourth number, which the controller names Revision.
    /// </summary>
    public class ControllerVersion : LamdaExpressionINotifyPropertyChanged
    {
        private int _major;
        public int Major
        {
            get { return _major; }
            set { if (value != _major) { _major = value; NotifyPropertyChanged(() => Major); } }
        }

        private int _minor;
        public int Minor
        {
            get { return _minor; }
            set { if (value != _minor) { _minor = value; NotifyPropertyChanged(() => Minor); } }
        }

        private int _build;
        public int Build
        {
            get { return _build; }
            set { if (value != _build) { _build = value; NotifyPropertyChanged(() => Build); } }
        }

        private int _version;
        public int Version
        {
            get { return _version; }
            set { if (value != _version) { _version = value; NotifyPropertyChanged(() => Version); } }
        }

        private string _info;
        public string Info
        {
            get { return _info; }
            set { if (value != _info) { _info = value; NotifyPropertyChanged(() => Info); } }
        }

        private string _featureSet;
        public string FeatureSet
        {
            get { return _featureSet; }
            set { if (value != _featureSet) { _featureSet = value; NotifyPropertyChanged(() => FeatureSet); } }
        }

        private string _cPUID;
        public string CPUID
        {
            get { return _cPUID; }
            set { if (value != _cPUID) { _cPUID = value; NotifyPropertyChanged(() => CPUID); } }
        }
    }
}
