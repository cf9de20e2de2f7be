using System.ComponentModel;
using Balancer.ViewModel;

namespace Balancer.Legacy
{
    /// <summary>
    /// The current measurement: its settings (from the model's measurement and the view model's
    /// sensor selection), the state of a run as the DAQ polling reports it, the measured data
    /// (MData) and the balance calculation built on it (BalCalc). Each property raises
    /// PropertyChanged under its own name when set.
    /// </summary>
    public class Measurement : LamdaExpressionINotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Held while CalculationsDisabled is read or changed, so a calculation that has seen the
        /// flag clear is not started while the flag is being set.
        /// </summary>
        public static readonly object CalculationsLock = new object();

        private Balancer.Model.Measurement model;
        private Balancer.ViewModel.Measurement measurement;

        private bool _calculationsDisabled;
        private string _measurementTag = "";
        private int _startRPM;
        private int _minRPM;
        private int _maxRPM;
        private int _singleSampleS1;
        private int _singleSampleS2;
        private int _singleSampleS3;
        private bool _measurementInProgress;
        private int _measurementPercent;
        private bool _calculatingBalance;
        private bool _loadingRevData;

        /// <summary>
        /// The balance calculation is created here, with this measurement.
        /// </summary>
        public Measurement(Part part, Machine machine, Sensors sensors, LegacyModel legacyModel)
        {
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += LoadModel;
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += LoadViewModel;

            BalCalc = new BalanceCalc(part, machine, this, sensors, legacyModel);
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            model = modelRoot.measurement;
        }

        private void LoadViewModel(object sender, LoadViewModelEventArgs e) { LoadViewModel(e.viewModel); }
        private void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            measurement = viewModelRoot.measurement;
            measurement.PropertyChanged += measurement_PropertyChanged;
        }

        /// <summary>
        /// A sensor selection made on the view model is announced as SensorsSelected.
        /// </summary>
        private void measurement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedSensors")
            {
                NotifyPropertyChanged(() => SensorsSelected);
            }
        }

        #region calculation control

        public bool CalculationsDisabled
        {
            get { return _calculationsDisabled; }
        }

        public void DisableCalculations()
        {
            lock (CalculationsLock)
            {
                _calculationsDisabled = true;
            }
            logger.Trace("Calculations disabled");
        }

        public void EnableCalculations()
        {
            lock (CalculationsLock)
            {
                _calculationsDisabled = false;
            }
            logger.Trace("Calculations enabled");
        }

        /// <summary>
        /// True once measurement data exist and the measurement was good.
        /// </summary>
        public bool MeasurementDataOKForCalcs
        {
            get { return MData != null && MData.GoodMeasurement; }
        }

        #endregion

        #region related objects

        public BalanceCalc BalCalc { get; private set; }

        /// <summary>
        /// Same object as BalCalc.
        /// </summary>
        public BalanceCalc CALC
        {
            get { return BalCalc; }
        }

        /// <summary>
        /// Data of the last measurement; null until the first one is taken.
        /// </summary>
        public MeasurementData MData { get; set; }

        public Reports RPTS
        {
            get { return Reports.Instance; }
        }

        #endregion

        #region settings

        public SensorSets SensorsSelected
        {
            get { return measurement.SelectedSensors; }
            set { measurement.SelectedSensors = value; }
        }

        /// <summary>
        /// Follows from the encoder: on the motor, or on the part with or without its index.
        /// </summary>
        public MeasurementModes MeasurementMode
        {
            get
            {
                if (model.encoder.location == AngleSensor.EncoderAttachedToMotor)
                    return MeasurementModes.EncoderOnMotorIndexOnPart;
                else if (model.encoder.isUsingIndex)
                    return MeasurementModes.EncoderOnPartWithIndex;
                else
                    return MeasurementModes.EncoderOnPartNoIndex;
            }
        }

        public int MinRPMThreshold
        {
            get { return model.minimumRpm; }
            set
            {
                model.minimumRpm = value;
                NotifyPropertyChanged(() => MinRPMThreshold);
            }
        }

        public int MaxRPMThreshold
        {
            get { return model.maximumRpm; }
            set
            {
                model.maximumRpm = value;
                NotifyPropertyChanged(() => MaxRPMThreshold);
            }
        }

        /// <summary>
        /// Seconds.
        /// </summary>
        public double MeasurementTimeout
        {
            get { return model.timeout; }
            set
            {
                model.timeout = value;
                NotifyPropertyChanged(() => MeasurementTimeout);
            }
        }

        public int MeasurementRevs
        {
            get { return model.revolutions; }
            set
            {
                model.revolutions = value;
                NotifyPropertyChanged(() => MeasurementRevs);
            }
        }

        /// <summary>
        /// Samples per revolution when the DAQ samples by time from the index.
        /// </summary>
        public int IndexSamplesPerRev
        {
            get { return model.sampleResolution; }
            set
            {
                model.sampleResolution = value;
                NotifyPropertyChanged(() => IndexSamplesPerRev);
            }
        }

        public double CalibrationRpm
        {
            get { return model.calibrationRpm; }
            set
            {
                model.calibrationRpm = value;
                NotifyPropertyChanged(() => CalibrationRpm);
            }
        }

        public string MeasurementTag
        {
            get { return _measurementTag; }
            set
            {
                _measurementTag = value;
                NotifyPropertyChanged(() => MeasurementTag);
            }
        }

        #endregion

        #region run state

        public int StartRPM
        {
            get { return _startRPM; }
            set
            {
                _startRPM = value;
                NotifyPropertyChanged(() => StartRPM);
            }
        }

        public int MinRPM
        {
            get { return _minRPM; }
            set
            {
                _minRPM = value;
                NotifyPropertyChanged(() => MinRPM);
            }
        }

        public int MaxRPM
        {
            get { return _maxRPM; }
            set
            {
                _maxRPM = value;
                NotifyPropertyChanged(() => MaxRPM);
            }
        }

        /// <summary>
        /// The last single reading of each sensor.
        /// </summary>
        public int SingleSampleS1
        {
            get { return _singleSampleS1; }
            set
            {
                _singleSampleS1 = value;
                NotifyPropertyChanged(() => SingleSampleS1);
            }
        }

        public int SingleSampleS2
        {
            get { return _singleSampleS2; }
            set
            {
                _singleSampleS2 = value;
                NotifyPropertyChanged(() => SingleSampleS2);
            }
        }

        public int SingleSampleS3
        {
            get { return _singleSampleS3; }
            set
            {
                _singleSampleS3 = value;
                NotifyPropertyChanged(() => SingleSampleS3);
            }
        }

        public bool MeasurementInProgress
        {
            get { return _measurementInProgress; }
            set
            {
                _measurementInProgress = value;
                NotifyPropertyChanged(() => MeasurementInProgress);
            }
        }

        /// <summary>
        /// Progress of the run, 0 to 100.
        /// </summary>
        public int MeasurementPercent
        {
            get { return _measurementPercent; }
            set
            {
                _measurementPercent = value;
                NotifyPropertyChanged(() => MeasurementPercent);
            }
        }

        public bool CalculatingBalance
        {
            get { return _calculatingBalance; }
            set
            {
                _calculatingBalance = value;
                NotifyPropertyChanged(() => CalculatingBalance);
            }
        }

        public bool LoadingRevData
        {
            get { return _loadingRevData; }
            set
            {
                _loadingRevData = value;
                NotifyPropertyChanged(() => LoadingRevData);
            }
        }

        #endregion
    }
}
