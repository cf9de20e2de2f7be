using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using NLog;
using PhysicsUnits;

namespace Balancer
{
    /// <summary>
    /// stores measurement results needed to display them (vectors), perform 
    /// balance calculations, and create a results table (report)
    /// </summary>
    public class MeasurementData : LamdaExpressionINotifyPropertyChanged
    {
        #region constructor, destructor & ViewModel updating

        /// <summary>
        /// Constructor for MeasurementData instances.   All property accessors (getter/setters) are handled 
        /// here.   Data is private and can only be changed via calculations (which are done within
        /// Measurement methods which have direct access to MeasurementData.    Note that the
        /// Measurement class will rotate the left/right sense and possibly switch which Mdata
        /// instance is deemed LEFT and which RIGHT.   Measurement's MeasLeftSensorCaliratedSIMomentVector
        /// property handles where to direct the access, here in MeasurementData or in the other (right) 
        /// MeasurementData instance.
        /// 
        /// We load in the current ViewModel then establish an EventHandler in case they every change.
        /// 
        /// We subscribe to the ViewUnits PropertyChanged events so that we can let all observers of our
        /// data now know that the Units values are changed and the need to get back the values in the
        /// new units.
        /// </summary>
        public MeasurementData(LegacyViewModel ViewModel, Balancer.Legacy.Part Part, Balancer.Legacy.Sensors Sens,
                                           Balancer.Legacy.Measurement Meas, LegacyModel MODEL, int revolutions)
        {
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += LoadViewModel;   // subscribe to the event

            VM = ViewModel;
            PART = Part;
            SENS = Sens;
            MEAS = Meas;

            // There is one RevData slot per rev the DAQ measured, so rev numbers 1 to revolutions
            // map to indexes 0 to revolutions - 1.
            _measData = new RevData[revolutions];

            _goodMeasurement = false;

            // These two vector objects are created once and are never replaced by the calculation.
            // Later results are written into their X and Y.
            _leftSensorOperatorCalibratedSIMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, Vector2D.origin);
            NotifyPropertyChanged(() => LeftSensorOperatorCalibratedSIMomentVector);

            _rightSensorOperatorCalibratedSIMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, Vector2D.origin);
            NotifyPropertyChanged(() => RightSensorOperatorCalibratedSIMomentVector);

            units.PropertyChanged += ViewUnitsPropertyChangedHandler;

            ClearSensorValueSums();
            NotifyAllMDataProperties();
        }

        private void LoadViewModel(object sender, Balancer.ViewModel.LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        private void LoadViewModel(Balancer.ViewModel.ViewModelRoot viewModelRoot)
        {
            units = viewModelRoot.units;
        }

        /// <summary>
        /// Raises a change for every bindable property, so a display that bound during construction
        /// re-reads all of them.
        /// </summary>
        private void NotifyAllMDataProperties()
        {
            NotifyPropertyChanged(() => AverageRPM);
            NotifyPropertyChanged(() => EncoderResolution);
            NotifyPropertyChanged(() => GoodMeasurement);
            NotifyPropertyChanged(() => LeftSensorOperatorCalibratedSIMomentVector);
            NotifyPropertyChanged(() => MaxRPM);
            NotifyPropertyChanged(() => MeasurementMode);
            NotifyPropertyChanged(() => MinRPM);
            NotifyPropertyChanged(() => RightSensorOperatorCalibratedSIMomentVector);
            NotifyPropertyChanged(() => SamplePeriod);
            NotifyPropertyChanged(() => IndexTargetSamplesPerRev);
            NotifyPropertyChanged(() => SensorsUsed);
            NotifyPropertyChanged(() => SensorsUsedString);
            NotifyPropertyChanged(() => StartRPM);
        }


        /// <summary>
        /// For length and mass unit changes, calculations are disabled only for the span of the two
        /// moment vector notifications and then enabled again. A force unit change only logs.
        /// </summary>
        private void ViewUnitsPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "LengthViewUnit":
                    logger.Trace("MData received VMLengthViewUnits event");
                    //if they've changed the units then we should redisplay everything
                    MEAS.DisableCalculations();
                    NotifyPropertyChanged(() => LeftSensorOperatorCalibratedSIMomentVector);
                    NotifyPropertyChanged(() => RightSensorOperatorCalibratedSIMomentVector);
                    MEAS.EnableCalculations();
                    break;
                case "MassViewUnit":
                    logger.Trace("MData received VMMassViewUnits event");
                    //if they've changed the units then we should redisplay everything
                    MEAS.DisableCalculations();
                    NotifyPropertyChanged(() => LeftSensorOperatorCalibratedSIMomentVector);
                    NotifyPropertyChanged(() => RightSensorOperatorCalibratedSIMomentVector);
                    MEAS.EnableCalculations();
                    break;
                case "ForceViewUnit":
                    logger.Trace("MData  received VMForceViewUnits event");
                    break;
            }
        }
        #endregion

        #region Private Fields
        private RevData[] _measData;
        private MeasurementStore _measurementStore; //internal to all Measurements (both L/R sensors in a measurement plane

        private double _leftSensorValueSinSum = 0;
        private double _leftSensorValueCosSum = 0;
        private double _rightSensorValueSinSum = 0;
        private double _rightSensorValueCosSum = 0;
        private double _numSamplesSum = 0;

        private UnitsVector2D _leftSensorOperatorCalibratedSIMomentVector;
        private UnitsVector2D _rightSensorOperatorCalibratedSIMomentVector;
        private Vector2D _leftSensorPreOperatorCalibrationBitForceVector;
        private Vector2D _rightSensorPreOperatorCalibrationBitForceVector;

        private double _averageRPM;
        private bool _goodMeasurement;
        private string _sensorsUsedString;

        private SensorSets _sensorsUsed;
        private int _startRPM;
        private int _maxRPM;
        private int _minRPM;

        /// <summary>
        /// Lowest rev number the vector reduction may start from. Revs before it are left out of
        /// the sums.
        /// </summary>
        public const int MinRevolutions = 2;
        private double _samplePeriod;
        private double _indexTargetSamplesPerRev;

        private string _measurementMode;
        private int _encoderResolution;

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        private static NLog.Logger mLogger = LogManager.GetLogger("MeasLogger");
        private static NLog.Logger revDataLogger = LogManager.GetLogger("RevDataLogger");

        #endregion

        #region Public Properties

        public MeasurementStore MeasStore
        {
            get { return _measurementStore; }
            set { _measurementStore = value; }
        }

        public double AverageRPM
        {
            get { return _averageRPM; }
            set
            {
                // Each setter here raises PropertyChanged only when the value differs. Doubles are
                // compared exactly, so any change in the last bit counts.
                if (value != _averageRPM)
                {
                    _averageRPM = value;
                    NotifyPropertyChanged(() => AverageRPM);
                }
            }
        }

        public bool GoodMeasurement
        {
            get { return _goodMeasurement; }
            set
            {
                if (value != _goodMeasurement)
                {
                    _goodMeasurement = value;
                    NotifyPropertyChanged(() => GoodMeasurement);
                }
            }
        }

        public string SensorsUsedString
        {
            get { return _sensorsUsedString; }
            set
            {
                if (value != _sensorsUsedString)
                {
                    _sensorsUsedString = value;
                    NotifyPropertyChanged(() => SensorsUsedString);
                }
            }
        }

        public SensorSets SensorsUsed
        {
            get { return _sensorsUsed; }
            set
            {
                if (value != _sensorsUsed)
                {
                    _sensorsUsed = value;
                    NotifyPropertyChanged(() => SensorsUsed);
                }
            }
        }

        public int StartRPM
        {
            get { return _startRPM; }
            set
            {
                if (value != _startRPM)
                {
                    _startRPM = value;
                    NotifyPropertyChanged(() => StartRPM);
                }
            }
        }

        public int MaxRPM
        {
            get { return _maxRPM; }
            set
            {
                if (value != _maxRPM)
                {
                    _maxRPM = value;
                    NotifyPropertyChanged(() => MaxRPM);
                }
            }
        }

        public int MinRPM
        {
            get { return _minRPM; }
            set
            {
                if (value != _minRPM)
                {
                    _minRPM = value;
                    NotifyPropertyChanged(() => MinRPM);
                }
            }
        }

        public double SamplePeriod
        {
            get { return _samplePeriod; }
            set
            {
                if (value != _samplePeriod)
                {
                    _samplePeriod = value;
                    NotifyPropertyChanged(() => SamplePeriod);
                }
            }
        }

        public double IndexTargetSamplesPerRev
        {
            get { return _indexTargetSamplesPerRev; }
            set
            {
                if (value != _indexTargetSamplesPerRev)
                {
                    _indexTargetSamplesPerRev = value;
                    NotifyPropertyChanged(() => IndexTargetSamplesPerRev);
                }
            }
        }

        public string MeasurementMode
        {
            get { return _measurementMode; }
            set
            {
                if (value != _measurementMode)
                {
                    _measurementMode = value;
                    NotifyPropertyChanged(() => MeasurementMode);
                }
            }
        }

        public int EncoderResolution
        {
            get { return _encoderResolution; }
            set
            {
                if (value != _encoderResolution)
                {
                    _encoderResolution = value;
                    NotifyPropertyChanged(() => EncoderResolution);
                }
            }
        }

        public Vector2D LeftSensorPreCalibrationBitForceVector
        {
            get { return _leftSensorPreOperatorCalibrationBitForceVector; }
        }

        public Vector2D RightSensorPreCalibrationBitForceVector
        {
            get { return _rightSensorPreOperatorCalibrationBitForceVector; }
        }

        /// <summary>
        /// These setters replace the vector without raising PropertyChanged. The calculation itself
        /// only writes X and Y into the existing objects.
        /// </summary>
        public UnitsVector2D LeftSensorOperatorCalibratedSIMomentVector
        {
            get { return _leftSensorOperatorCalibratedSIMomentVector; }
            set { _leftSensorOperatorCalibratedSIMomentVector = value; }
        }

        public UnitsVector2D RightSensorOperatorCalibratedSIMomentVector
        {
            get { return _rightSensorOperatorCalibratedSIMomentVector; }
            set { _rightSensorOperatorCalibratedSIMomentVector = value; }
        }

        public UnitsVector2D LRSensorOperatorCalibratedSIMomentVectors { get; set; }

        #endregion



        #region object references

        public LegacyViewModel VM;
        private Balancer.Legacy.Part PART;
        public Balancer.Legacy.Sensors SENS;
        public Balancer.Legacy.Measurement MEAS;
        private Balancer.ViewModel.Units units;

        #endregion

        #region public methods
        public void SetRevData(int RevNum, RevData RD)
        {
            // RevNum is 1-based. A value of 0 or one above the revolutions throws
            // IndexOutOfRangeException.
            _measData[RevNum - 1] = RD;
        }

        public RevData GetRevData(int RevNum)
        {
            return _measData[RevNum - 1];  // arrays use 0,1,2 for 1st, 2nd, 3rd
        }

        /// <summary>
        /// Called after all 4 measure runs done.  First stores the raw data,
        /// then Low Pass DSP filters the data and stored it, creates force vectors
        /// with the expectation that later these will be converted to moments.
        /// The MeasStore is updated with the LowPass data and L/R BitForce vectors.
        /// </summary>
        public void PostProcessToVector()
        {
            // LowPassFilterMeasData overwrites the samples in _measData in place. The unfiltered
            // store therefore has to run before it, and the filtered store after it.
            MeasStore.StoreUnfilteredMeasData(_measData);
            // These two calls go through MEAS.MData rather than this instance, so the data
            // filtered and reduced belongs to whichever instance MEAS holds.
            MEAS.MData.LowPassFilterMeasData();
            MeasStore.StoreFilteredMeasData(_measData);
            // Passing MinRevolutions (2) leaves rev 1 out of the vector sums. Rev 1 is
            // still low-pass filtered, so the filters have run through it before the first summed
            // sample.
            MEAS.MData.ReduceMeasDataToPreOperatorCalibrationVector(MinRevolutions);
        }

        /// <summary>
        /// Low pass filters measurement data, complimentary with the Balancer DSP low pass filter
        /// used with the operational data (circular buffers). This is called by PostProcessToVector
        /// before the measurement run sensor readings are converted to a vector.
        /// </summary>
        private void LowPassFilterMeasData()
        {
            //this filter object is shared within the run, but rezeroed
            //whenever a new LPF operation is begun (like each measpt run)
            LowPassFilter LeftMDataLPF = new LowPassFilter();
            // A fresh pair of filters is made on every call. Each filter then runs on without a
            // break across rev boundaries, so the first samples of a rev are shaped by the last
            // samples of the rev before it.
            LowPassFilter RightMDataLPF = new LowPassFilter();
            int SampleCtr = 0;
            int RevNum = 0;

            logger.Debug("low pass DSP filtering measurement data");

            for (RevNum = 1; RevNum <= _measData.Length; RevNum++)
            {
                for (SampleCtr = 1; SampleCtr <= _measData[RevNum - 1].NumSamples; SampleCtr++)
                {

                    LogEventInfo measDSPInfo = new LogEventInfo(LogLevel.Debug, "RevDataLogger", "");
                    measDSPInfo.Properties["LeftRawMag"] = _measData[RevNum - 1].LeftSensorSample[SampleCtr - 1];
                    measDSPInfo.Properties["RightRawMag"] = _measData[RevNum - 1].RightSensorSample[SampleCtr - 1];

                    // The filtered value replaces the raw sample in the same slot. After this loop
                    // _measData holds only filtered samples.
                    _measData[RevNum - 1].LeftSensorSample[SampleCtr - 1] = LeftMDataLPF.InsertAndFilterValue(_measData[RevNum - 1].LeftSensorSample[SampleCtr - 1]);
                    _measData[RevNum - 1].RightSensorSample[SampleCtr - 1] = RightMDataLPF.InsertAndFilterValue(_measData[RevNum - 1].RightSensorSample[SampleCtr - 1]);
                    measDSPInfo.Properties["LeftFilteredMag"] = _measData[RevNum - 1].LeftSensorSample[SampleCtr - 1];
                    measDSPInfo.Properties["RightFilteredMag"] = _measData[RevNum - 1].RightSensorSample[SampleCtr - 1];
                    revDataLogger.Log(measDSPInfo);

                }
            }
            mLogger.Debug("Wrote low pass filtered sample data into RevData Log");
        }

        private void ClearSensorValueSums()
        {
            _leftSensorValueSinSum = 0;
            _leftSensorValueCosSum = 0;
            _rightSensorValueSinSum = 0;
            _rightSensorValueCosSum = 0;
            _numSamplesSum = 0;
            logger.Trace("all sin/cos sums set = 0");
        }

        /// <summary>
        /// Called after the Measurement Data is taken to update a measurements force or moment
        /// vector.   The Left/RightSensorOperatorCalibrationBitVector is set and all future 
        /// calculations use this vector.
        /// 
        /// Note that the Balancer factory calibration consists of two phase shifts, and that
        /// we are only handling the first one here.   The phase shift (and magnitude) from
        /// the signal conditioning board are compensated for here.   Then, the Operator
        /// calibration phase shift is handled (along with the magnitude) in
        /// CalculateOperatorCalibratedMeasurementSensorForceAndMomentVectors.   This allows
        /// the operator calibration to be retrospectively applied to the calcs without the
        /// need to run a new measurement.
        /// 
        /// </summary>
        private void ReduceMeasDataToPreOperatorCalibrationVector(int startRev)
        {
            int sampleCtr = 0;
            int revNum = 0;
            double VectorAngle = 0, rawVectorMag = 0, normalVectorMag = 0;
            double PhaseShift = 0;

            logger.Debug("Reducing measurement data to a vector");

            // startRev is a 1-based rev number. A value below MinRevolutions throws before the
            // sums are cleared, so the previous vectors and RPM are left as they were.
            if (startRev < MinRevolutions) throw new ArgumentOutOfRangeException("StartRev < " + MinRevolutions +" in ReduceMeasDataToVector");

            ClearSensorValueSums();

            for (revNum = startRev; revNum <= _measData.Length; revNum++)
            {
                for (sampleCtr = 1; sampleCtr <= (_measData[revNum-1].NumSamples); sampleCtr++)
                {
                    // Each sample is multiplied by the sine and cosine of its own rotor angle, so
                    // the sums hold the component of the signal at the rotation frequency.
                    // SampleAngle goes straight into Math.Sin and Math.Cos, so it is in radians.
                    _leftSensorValueSinSum += (_measData[revNum - 1].LeftSensorSample[sampleCtr - 1] * Math.Sin(_measData[revNum - 1].SampleAngle[sampleCtr - 1]));
                    _leftSensorValueCosSum += (_measData[revNum - 1].LeftSensorSample[sampleCtr - 1] * Math.Cos(_measData[revNum - 1].SampleAngle[sampleCtr - 1]));
                    _rightSensorValueSinSum += (_measData[revNum - 1].RightSensorSample[sampleCtr - 1] * Math.Sin(_measData[revNum - 1].SampleAngle[sampleCtr - 1]));
                    _rightSensorValueCosSum += (_measData[revNum - 1].RightSensorSample[sampleCtr - 1] * Math.Cos(_measData[revNum - 1].SampleAngle[sampleCtr - 1]));
                }
                if (sampleCtr > startRev) _numSamplesSum += _measData[revNum - 1].NumSamples;
            }

            logger.Trace("leftSinSum = {0:F0}, leftCosSum = {1:F0}", _leftSensorValueSinSum, _leftSensorValueCosSum);
            logger.Trace("rightSinSum = {0:F0}, rightCosSum = {1:F0}", _rightSensorValueSinSum, _rightSensorValueCosSum);

            logger.Debug("Calculating Measurement Data Force Vectors...");
            VectorAngle = Math.Atan2(_leftSensorValueSinSum, _leftSensorValueCosSum);
            rawVectorMag = Math.Sqrt(Math.Pow(_leftSensorValueSinSum, 2) + Math.Pow(_leftSensorValueCosSum, 2));
            // Dividing by half the sample count turns the sums into an amplitude. A pure sine of
            // amplitude A sampled N times over whole revolutions gives a sum of about A·N/2. With
            // A = 100 and N = 200 the raw magnitude is 10000, and 10000 / 100 = 100. If no samples
            // were counted, _numSamplesSum is 0 and the double division gives NaN or infinity
            // instead of throwing.
            normalVectorMag = (rawVectorMag) / (_numSamplesSum / 2);
            _leftSensorPreOperatorCalibrationBitForceVector = new UnitsVector2D(UnitsVector2D.VectorType.Force, normalVectorMag * Math.Cos(VectorAngle), normalVectorMag * Math.Sin(VectorAngle));
            // The filter's fixed phase shift, in radians, is taken off the angle here, before the
            // board and factory shifts below.
            _leftSensorPreOperatorCalibrationBitForceVector.Angle -= LowPassFilter.PhaseShiftRadians; //compensate for signal phase shift
            
            VectorAngle = Math.Atan2(_rightSensorValueSinSum, _rightSensorValueCosSum);
            rawVectorMag = Math.Sqrt(Math.Pow(_rightSensorValueSinSum, 2) + Math.Pow(_rightSensorValueCosSum, 2));
            normalVectorMag = (rawVectorMag) / (_numSamplesSum / 2);
            _rightSensorPreOperatorCalibrationBitForceVector = new UnitsVector2D(UnitsVector2D.VectorType.Force, normalVectorMag * Math.Cos(VectorAngle), normalVectorMag * Math.Sin(VectorAngle));
            _rightSensorPreOperatorCalibrationBitForceVector.Angle -= LowPassFilter.PhaseShiftRadians;

            //Determine the average RPM
            _averageRPM = 0;
            // RPM is averaged over every rev, including those left out of the vector sums. It is
            // the mean of 1 / duration, times 60. Durations of 0.5, 0.5 and 0.25 give (2 + 2 + 4)
            // / 3 × 60 = 160. A zero duration makes the result infinite.
            for (int i = 1; i <= _measData.Length; i++)
            {
                RevData rd = GetRevData(i);
                double thisRevPeriod = (rd._duration);
                _averageRPM += 1 / thisRevPeriod;
            }
            _averageRPM *= 60;
            _averageRPM /= _measData.Length;
            MeasStore.MeasurementRPM = _averageRPM;  //save result in MeasStore
            logger.Trace("Measurement Avg RPM = {0}", _averageRPM);

            //Calculate the Signal Conditioning phase shifts and apply them to move us from actual angle to apparent angle.
            PhaseShift = SENS.GetLeftSensorSignalBoardPhaseShift(AverageRPM, SensorsUsed)
                            + SENS.DAQBoardPhaseShift(AverageRPM, SENS.DAQBoardRevLevel)
                            + SENS.GetLeftSensorFactoryCalibrationPhaseShift(AverageRPM, SensorsUsed);
            // The three phase terms read AverageRPM, so they must come after the average above.
            // They are summed in radians and only converted to degrees for this log line.
            logger.Trace("Total Left channel phase shift = {0} degrees",SENS.RadiansToDegrees(PhaseShift));
            _leftSensorPreOperatorCalibrationBitForceVector.Angle -= PhaseShift;

            // The right channel gets its own board and factory shifts. The DAQ board shift is the
            // same term used for the left channel.
            PhaseShift = SENS.GetRightSensorSignalBoardPhaseShift(AverageRPM, SensorsUsed)
                            + SENS.DAQBoardPhaseShift(AverageRPM, SENS.DAQBoardRevLevel)
                            + SENS.GetRightSensorFactoryCalibrationPhaseShift(AverageRPM, SensorsUsed);
            logger.Trace("Total Right channel phase shift = {0} degrees", SENS.RadiansToDegrees(PhaseShift));
            _rightSensorPreOperatorCalibrationBitForceVector.Angle -= PhaseShift;

            logger.Debug("L/R SensorPreOperatorCalibrationBitForceVectors calculated for RPM = {0}", _averageRPM);

            logger.Debug("Measurement Force Vectors are:");
            logger.Debug("Left PreOperatorCalibration Bit Force: {0:F0}", _leftSensorPreOperatorCalibrationBitForceVector.ToStringPolarDegrees());
            logger.Debug("Right PreOperatorCalibration Bit Force: {0:F0}", _rightSensorPreOperatorCalibrationBitForceVector.ToStringPolarDegrees());

            // Factory calibration records the vector after the filter, board and factory phase
            // shifts but before any operator calibration, with the angle in radians.
            if (SENS.FactoryCalibrationModeActive)
            {
                //we have the RPM and the BitForce..so store it.
                logger.Trace("FactoryCalibrationModeActive: Added measurement to Factory calibration set");
                SENS.AddFactoryCalibrationMeasurement(_averageRPM, MEAS.MeasurementTag, _leftSensorPreOperatorCalibrationBitForceVector.Magnitude, _leftSensorPreOperatorCalibrationBitForceVector.Angle,
                                                                                                                                                                                 _rightSensorPreOperatorCalibrationBitForceVector.Magnitude, _rightSensorPreOperatorCalibrationBitForceVector.Angle);
            }

        }

        /// <summary>
        /// Called after the Measurement Data is taken to create the four Left/Right Sensor Moment
        /// vectors for display.   Needed only to display the Moment vector (isn't needed for calculations)
        /// 
        /// Note that the Operator Calibration is a second phase shift applied to the first.   This phase shift
        /// is applied in addition to any phase shift used when recording the Factory Calibration data.   We term
        /// this as a relative phase shift because it can be applied to an existing set of Balancer Factory Calibration
        /// data.   This allows the operator to change the phase shift of the Factory data without the need to run
        /// new conditioning with test masses.
        /// </summary>
        public void CalculateOperatorCalibratedMeasurementMomentVectors()
        {
            Vector2D L_SensMomentVector;
            Vector2D R_SensMomentVector;
            double PhaseShift = 0;
            double CalibrationMultiplier = 0;

            // Only the disabled check is held under CalculationsLock. The calculation below runs
            // after the lock is released.
            lock (Balancer.Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateOperatorCalibratedMeasurementMomentVectors Calculations disabled return.");
                    return;
                }
            }

            // When the measurement data is not usable, nothing below runs. The report fields, the
            // stored vectors and the notifications keep their previous values.
            if (!MEAS.MeasurementDataOKForCalcs)
            {
                logger.Trace("MeasurementDataOKForCalcs FALSE in CalculateMeasurementSensorForceAndMomentVectors, EXITING.");
                return;
            }

            logger.Trace("in CalculateOperatorCalibratedMeasurementSensorForceAndMomentVectors");

            //log the unaltered pre-operator-calibration bit force vectors before they are processed below
            MEAS.RPTS.MeasLogInfo.LMeasuredBitForceMag = _leftSensorPreOperatorCalibrationBitForceVector.Magnitude;
            MEAS.RPTS.MeasLogInfo.LMeasuredBitForceAng = _leftSensorPreOperatorCalibrationBitForceVector.AngleDegrees;
            MEAS.RPTS.MeasLogInfo.RMeasuredBitForceMag = _rightSensorPreOperatorCalibrationBitForceVector.Magnitude;
            MEAS.RPTS.MeasLogInfo.RMeasuredBitForceAng = _rightSensorPreOperatorCalibrationBitForceVector.AngleDegrees;

            logger.Trace("avg RPM = {0}", _averageRPM);
            // The RPM is truncated, not rounded, for the report.
            MEAS.RPTS.MeasLogInfo.RPM = (int)_averageRPM;

            //Note: the balancer version uses bits, we need to convert to von Mises stress
            //      assume that the bits can be treated linearly so the value is the sum of the bits
            //      divided by 2 (since they equate to half a sine wave)

            L_SensMomentVector = _leftSensorPreOperatorCalibrationBitForceVector.Clone();
            // Both vectors are worked on as clones. The pre-operator-calibration vectors stay
            // unchanged, so this method can be run again with new calibration values without a new
            // measurement.
            R_SensMomentVector = _rightSensorPreOperatorCalibrationBitForceVector.Clone();

            CalibrationMultiplier = SENS.LeftSensorFactoryCalibrationAngularAcceleration(_averageRPM, SensorsUsed);
            logger.Trace("Left Angular Acceleration = {0} radians/sec^2",CalibrationMultiplier);
            // Dividing by the factory angular acceleration at the average RPM, and then
            // multiplying by SI per bit, changes only the magnitude. The angle is unaffected until
            // the shifts below.
            L_SensMomentVector /= CalibrationMultiplier;

            CalibrationMultiplier = SENS.RightSensorFactoryCalibrationAngularAcceleration(_averageRPM, SensorsUsed);
            logger.Trace("Right Angular Acceleration = {0} radian/sec^2",CalibrationMultiplier);
            R_SensMomentVector /= CalibrationMultiplier;


            //convert magnitude of vector to operational units by mutiplying with conversion constant
            //put moments in operational units based on the balancer factory calibrated values
            CalibrationMultiplier = SENS.GetLeftSensorSIPerBitsRatio(SensorsUsed);
            mLogger.Trace("Left SIPB = {0}",CalibrationMultiplier);
            MEAS.RPTS.MeasLogInfo.LSIPB = CalibrationMultiplier;
            L_SensMomentVector *= CalibrationMultiplier;

            CalibrationMultiplier = SENS.GetRightSensorSIPerBitsRatio(SensorsUsed);
            mLogger.Trace("Right SIPB = {0}",CalibrationMultiplier);
            MEAS.RPTS.MeasLogInfo.RSIPB = CalibrationMultiplier;
            R_SensMomentVector *= CalibrationMultiplier;


            ///Operational Calibration:
            ///each sensor gets its own OC vector angle
            ///
            /// By the time we get here, the Measurement data is raw in the form of the pair 
            /// of vectors with two angle adjusts (balancer phase diffs).   We apply the
            /// phase shifts in degrees, magnitude should be unity here.
            
            L_SensMomentVector.Angle += SENS.GetLeftSensorSIPBAngleShift(_sensorsUsed);
            // The angle shifts are added in radians. They are converted to degrees only for the
            // log and report lines that follow.
            R_SensMomentVector.Angle += SENS.GetRightSensorSIPBAngleShift(_sensorsUsed);

            PhaseShift = SENS.RadiansToDegrees(SENS.GetLeftSensorSIPBAngleShift(_sensorsUsed));
            mLogger.Debug("Applied LEFT SIPB Angle Shift of {0} degrees", PhaseShift);
            MEAS.RPTS.MeasLogInfo.LAngShiftDegrees = PhaseShift;
            PhaseShift = SENS.RadiansToDegrees(SENS.GetRightSensorSIPBAngleShift(_sensorsUsed));
            mLogger.Debug("Applied RIGHT SIPB Angle Shift of {0} degrees", PhaseShift);
            MEAS.RPTS.MeasLogInfo.RAngShiftDegrees = PhaseShift;

            // Only X and Y are written, so the objects made in the constructor keep their
            // identity. Anything already holding them sees the new values.
            _leftSensorOperatorCalibratedSIMomentVector.X = L_SensMomentVector.X;
            _leftSensorOperatorCalibratedSIMomentVector.Y = L_SensMomentVector.Y;

            // The report gets the magnitude in the current moment view unit and the angle in
            // degrees.
            MEAS.RPTS.MeasLogInfo.LSMomentSIMag = Balancer.ViewModel.ViewUnits.ToView(_leftSensorOperatorCalibratedSIMomentVector.Magnitude, units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.LSMomentSIAng = _leftSensorOperatorCalibratedSIMomentVector.AngleDegrees;

            _rightSensorOperatorCalibratedSIMomentVector.X = R_SensMomentVector.X;
            _rightSensorOperatorCalibratedSIMomentVector.Y = R_SensMomentVector.Y;

            MEAS.RPTS.MeasLogInfo.RSMomentSIMag = Balancer.ViewModel.ViewUnits.ToView(_rightSensorOperatorCalibratedSIMomentVector.Magnitude, units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.RSMomentSIAng = _rightSensorOperatorCalibratedSIMomentVector.AngleDegrees;

            /// let the MeasurementStore (which ultimately stores the vector for the balancer adjustments
            /// know about the moments.
            logger.Debug("Setting Total Measurement Moment vectors...");
            // MeasStore is handed the same vector objects, not copies. Later X and Y writes by
            // this method show through there as well.
            MeasStore.LeftSensorOperatorCalibratedSIMomentVector = _leftSensorOperatorCalibratedSIMomentVector;
            MeasStore.RightSensorOperatorCalibratedSIMomentVector = _rightSensorOperatorCalibratedSIMomentVector;

            mLogger.Debug("Measurement Total Moment Vectors are:");
            mLogger.Debug("Left: Calibrated MomentVector(SI kg-m) = {0}", LeftSensorOperatorCalibratedSIMomentVector.ToStringPolarDegrees());
            mLogger.Debug("Right: Calibrated MomentVector(SI kg-m) = {0}", RightSensorOperatorCalibratedSIMomentVector.ToStringPolarDegrees());
            mLogger.Debug("Measurement Avg RPM = {0}",_averageRPM);

            logger.Trace("");

            logger.Trace("Setting AverageRPM property...");
            // This one notification covers the direct field write of _averageRPM in the reduction
            // step.
            NotifyPropertyChanged(() => AverageRPM);

            logger.Debug("CalculateOperatorCalibratedMeasurementMomentVectors Complete...");

            //we have updated both sensors, if something depends on both, it can be
            //by triggered by subscribing to this event
            LRSensorCalibratedSIMomentVectorsLoaded();
        }

        #endregion

        public void LRSensorCalibratedSIMomentVectorsLoaded()
        {
            logger.Trace("Doing NotifyPropertyChanged for LRSensorOperatorCalibratedSIMomentVectors");
            NotifyPropertyChanged(() => LRSensorOperatorCalibratedSIMomentVectors);
        }
        /// <summary>
        /// convert measurement moment vectors from SI moment units to SI mass units by dividing by their spin radius
        /// (needed for neato results display) this is used for displayed measurement results only; the balance
        /// updates are ALWAYS made in moment units! I do not allow the MEAS mass vectors to be set so they have no
        /// effect on the code that reads them (they are callable though!)
        /// </summary>
        /// <returns></returns>
        public UnitsVector2D MassFromMoment(Vector2D MomentVector, Length Radius)
        {
            UnitsVector2D measMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, MomentVector);
            // Dividing a moment by its spin radius gives a mass, for example 0.02 kg·m at 0.1 m
            // gives 0.2 kg. The radius is taken in model units. The result is for display only.
            measMassVector /= Radius.ModelUnitsValue;   // operator / is used in UnitsVector2D
            return measMassVector;
        }

    }

}
