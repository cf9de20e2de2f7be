using System;
using Balancer.ViewModel;

namespace Balancer.Legacy
{
    /// <summary>
    /// The three sensors as the measurement calculations see them: spacing of the selected pair,
    /// their SI-per-bit calibration, the validity check of raw readings, and the phase shifts and
    /// angular acceleration that turn a measured bit vector into a moment. The signal chain follows
    /// the one the DAQ controller simulator models: each filter stage delays the rotation-frequency
    /// signal by atan(omega / omega_corner). It also reads and writes each sensor's settings and
    /// factory calibration coefficients (the current view model's sensors), the operator
    /// calibration's known masses (the current model) and the DAQ board revision (the application's
    /// DAQ status), raising PropertyChanged under the property's name. All angles are in radians.
    /// </summary>
    public class Sensors : LamdaExpressionINotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private static NLog.Logger mLogger = NLog.LogManager.GetLogger("MeasLogger");

        /// <summary>
        /// Sensor readings are 12-bit, 0 to 4095; a reading at either end is clipped.
        /// </summary>
        private const int MinSensorValue = 0;
        private const int MaxSensorValue = 4095;

        private Balancer.ViewModel.Sensors sensors;
        private Balancer.ViewModel.Measurement measurement;
        private Balancer.Model.OperatorCalibration operatorCalibration;
        private bool _factoryCalibrationModeActive;

        public Sensors()
        {
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += new Balancer.Model.LoadModelEventHandler(LoadModel);
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += new LoadViewModelEventHandler(LoadViewModel);
        }

        private void LoadViewModel(object sender, LoadViewModelEventArgs e) { LoadViewModel(e.viewModel); }
        private void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            sensors = viewModelRoot.sensors;
            measurement = viewModelRoot.measurement;
            // --PolySim presets each loaded document, for the sensor pair it selects.
            if (App.Current.Options.SIMPolyCoefs)
                SetSimulatorPolyCoefs(measurement.SelectedSensors);
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            operatorCalibration = modelRoot.sensors.operatorCalibration;
        }

        #region properties

        public bool SensorsCalibrated
        {
            get { return sensors.Calibrated; }
            set
            {
                sensors.Calibrated = value;
                NotifyPropertyChanged(() => SensorsCalibrated);
            }
        }

        /// <summary>
        /// While active, every reduced measurement is added to the factory calibration set.
        /// </summary>
        public bool FactoryCalibrationModeActive
        {
            get { return _factoryCalibrationModeActive; }
            set
            {
                _factoryCalibrationModeActive = value;
                NotifyPropertyChanged(() => FactoryCalibrationModeActive);
            }
        }

        public DAQBoardRevs DAQBoardRevLevel
        {
            get { return App.Current.DaqStatus.RevisionLevel; }
            set
            {
                App.Current.DaqStatus.RevisionLevel = value;
                NotifyPropertyChanged(() => DAQBoardRevLevel);
            }
        }

        /// <summary>
        /// Sensor 1: mounting side, zero-signal offset in bits, signal board revision, and the
        /// operator calibration (SI per bit and angle shift in radians).
        /// </summary>
        public SensorLocation Sensor1Location
        {
            get { return sensors.sensor1.Location; }
            set
            {
                sensors.sensor1.Location = value;
                NotifyPropertyChanged(() => Sensor1Location);
            }
        }

        public double Sensor1Offset
        {
            get { return sensors.sensor1.Offset; }
            set
            {
                sensors.sensor1.Offset = value;
                NotifyPropertyChanged(() => Sensor1Offset);
            }
        }

        public SignalBoardRevs Sensor1SignalBoardRevLevel
        {
            get { return sensors.sensor1.RevisionLevel; }
            set
            {
                sensors.sensor1.RevisionLevel = value;
                NotifyPropertyChanged(() => Sensor1SignalBoardRevLevel);
            }
        }

        public double Sensor1MagnitudeCalibrationSIPB
        {
            get { return sensors.sensor1.MagnitudeCalibrationSipb; }
            set
            {
                sensors.sensor1.MagnitudeCalibrationSipb = value;
                NotifyPropertyChanged(() => Sensor1MagnitudeCalibrationSIPB);
            }
        }

        public double Sensor1SIPBAngleShift
        {
            get { return sensors.sensor1.SipbAngleShift; }
            set
            {
                sensors.sensor1.SipbAngleShift = value;
                NotifyPropertyChanged(() => Sensor1SIPBAngleShift);
            }
        }

        public SensorLocation Sensor2Location
        {
            get { return sensors.sensor2.Location; }
            set
            {
                sensors.sensor2.Location = value;
                NotifyPropertyChanged(() => Sensor2Location);
            }
        }

        public double Sensor2Offset
        {
            get { return sensors.sensor2.Offset; }
            set
            {
                sensors.sensor2.Offset = value;
                NotifyPropertyChanged(() => Sensor2Offset);
            }
        }

        public SignalBoardRevs Sensor2SignalBoardRevLevel
        {
            get { return sensors.sensor2.RevisionLevel; }
            set
            {
                sensors.sensor2.RevisionLevel = value;
                NotifyPropertyChanged(() => Sensor2SignalBoardRevLevel);
            }
        }

        public double Sensor2MagnitudeCalibrationSIPB
        {
            get { return sensors.sensor2.MagnitudeCalibrationSipb; }
            set
            {
                sensors.sensor2.MagnitudeCalibrationSipb = value;
                NotifyPropertyChanged(() => Sensor2MagnitudeCalibrationSIPB);
            }
        }

        public double Sensor2SIPBAngleShift
        {
            get { return sensors.sensor2.SipbAngleShift; }
            set
            {
                sensors.sensor2.SipbAngleShift = value;
                NotifyPropertyChanged(() => Sensor2SIPBAngleShift);
            }
        }

        public SensorLocation Sensor3Location
        {
            get { return sensors.sensor3.Location; }
            set
            {
                sensors.sensor3.Location = value;
                NotifyPropertyChanged(() => Sensor3Location);
            }
        }

        public double Sensor3Offset
        {
            get { return sensors.sensor3.Offset; }
            set
            {
                sensors.sensor3.Offset = value;
                NotifyPropertyChanged(() => Sensor3Offset);
            }
        }

        public SignalBoardRevs Sensor3SignalBoardRevLevel
        {
            get { return sensors.sensor3.RevisionLevel; }
            set
            {
                sensors.sensor3.RevisionLevel = value;
                NotifyPropertyChanged(() => Sensor3SignalBoardRevLevel);
            }
        }

        public double Sensor3MagnitudeCalibrationSIPB
        {
            get { return sensors.sensor3.MagnitudeCalibrationSipb; }
            set
            {
                sensors.sensor3.MagnitudeCalibrationSipb = value;
                NotifyPropertyChanged(() => Sensor3MagnitudeCalibrationSIPB);
            }
        }

        public double Sensor3SIPBAngleShift
        {
            get { return sensors.sensor3.SipbAngleShift; }
            set
            {
                sensors.sensor3.SipbAngleShift = value;
                NotifyPropertyChanged(() => Sensor3SIPBAngleShift);
            }
        }

        /// <summary>
        /// Factory calibration coefficients of sensor 1: MCk and ACk multiply omega to the power k
        /// in the magnitude (angular acceleration) and the angle polynomial.
        /// </summary>
        public double Sensor1MC0
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[0][0]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[0][0] = value;
                NotifyPropertyChanged(() => Sensor1MC0);
            }
        }

        public double Sensor1MC1
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[0][1]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[0][1] = value;
                NotifyPropertyChanged(() => Sensor1MC1);
            }
        }

        public double Sensor1MC2
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[0][2]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[0][2] = value;
                NotifyPropertyChanged(() => Sensor1MC2);
            }
        }

        public double Sensor1MC3
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[0][3]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[0][3] = value;
                NotifyPropertyChanged(() => Sensor1MC3);
            }
        }

        public double Sensor1AC0
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[0][0]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[0][0] = value;
                NotifyPropertyChanged(() => Sensor1AC0);
            }
        }

        public double Sensor1AC1
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[0][1]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[0][1] = value;
                NotifyPropertyChanged(() => Sensor1AC1);
            }
        }

        public double Sensor1AC2
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[0][2]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[0][2] = value;
                NotifyPropertyChanged(() => Sensor1AC2);
            }
        }

        public double Sensor1AC3
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[0][3]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[0][3] = value;
                NotifyPropertyChanged(() => Sensor1AC3);
            }
        }

        public double Sensor2MC0
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[1][0]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[1][0] = value;
                NotifyPropertyChanged(() => Sensor2MC0);
            }
        }

        public double Sensor2MC1
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[1][1]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[1][1] = value;
                NotifyPropertyChanged(() => Sensor2MC1);
            }
        }

        public double Sensor2MC2
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[1][2]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[1][2] = value;
                NotifyPropertyChanged(() => Sensor2MC2);
            }
        }

        public double Sensor2MC3
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[1][3]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[1][3] = value;
                NotifyPropertyChanged(() => Sensor2MC3);
            }
        }

        public double Sensor2AC0
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[1][0]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[1][0] = value;
                NotifyPropertyChanged(() => Sensor2AC0);
            }
        }

        public double Sensor2AC1
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[1][1]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[1][1] = value;
                NotifyPropertyChanged(() => Sensor2AC1);
            }
        }

        public double Sensor2AC2
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[1][2]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[1][2] = value;
                NotifyPropertyChanged(() => Sensor2AC2);
            }
        }

        public double Sensor2AC3
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[1][3]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[1][3] = value;
                NotifyPropertyChanged(() => Sensor2AC3);
            }
        }

        public double Sensor3MC0
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[2][0]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[2][0] = value;
                NotifyPropertyChanged(() => Sensor3MC0);
            }
        }

        public double Sensor3MC1
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[2][1]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[2][1] = value;
                NotifyPropertyChanged(() => Sensor3MC1);
            }
        }

        public double Sensor3MC2
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[2][2]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[2][2] = value;
                NotifyPropertyChanged(() => Sensor3MC2);
            }
        }

        public double Sensor3MC3
        {
            get { return sensors.factoryCalibration.MagPolyCoefs[2][3]; }
            set
            {
                sensors.factoryCalibration.MagPolyCoefs[2][3] = value;
                NotifyPropertyChanged(() => Sensor3MC3);
            }
        }

        public double Sensor3AC0
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[2][0]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[2][0] = value;
                NotifyPropertyChanged(() => Sensor3AC0);
            }
        }

        public double Sensor3AC1
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[2][1]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[2][1] = value;
                NotifyPropertyChanged(() => Sensor3AC1);
            }
        }

        public double Sensor3AC2
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[2][2]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[2][2] = value;
                NotifyPropertyChanged(() => Sensor3AC2);
            }
        }

        public double Sensor3AC3
        {
            get { return sensors.factoryCalibration.AngPolyCoefs[2][3]; }
            set
            {
                sensors.factoryCalibration.AngPolyCoefs[2][3] = value;
                NotifyPropertyChanged(() => Sensor3AC3);
            }
        }

        /// <summary>
        /// The known trial mass of each plane's operator calibration, in kg, and its angle in radians.
        /// </summary>
        public double LeftKnownMass
        {
            get { return operatorCalibration.leftKnownMassVector.magnitude; }
            set
            {
                operatorCalibration.leftKnownMassVector = new global::Quantities.Vector(value, LeftKnownAngle);
                NotifyPropertyChanged(() => LeftKnownMass);
            }
        }

        public double LeftKnownAngle
        {
            get { return operatorCalibration.leftKnownMassVector.angle; }
            set
            {
                operatorCalibration.leftKnownMassVector = new global::Quantities.Vector(LeftKnownMass, value);
                NotifyPropertyChanged(() => LeftKnownAngle);
            }
        }

        public double RightKnownMass
        {
            get { return operatorCalibration.rightKnownMassVector.magnitude; }
            set
            {
                operatorCalibration.rightKnownMassVector = new global::Quantities.Vector(value, RightKnownAngle);
                NotifyPropertyChanged(() => RightKnownMass);
            }
        }

        public double RightKnownAngle
        {
            get { return operatorCalibration.rightKnownMassVector.angle; }
            set
            {
                operatorCalibration.rightKnownMassVector = new global::Quantities.Vector(RightKnownMass, value);
                NotifyPropertyChanged(() => RightKnownAngle);
            }
        }

        /// <summary>
        /// Operator calibration angle shift of the left and right sensor of the selected pair.
        /// </summary>
        public double LeftSensorSIPBAngleShift { get { return GetLeftSensorSIPBAngleShift(measurement.SelectedSensors); } }
        public double RightSensorSIPBAngleShift { get { return GetRightSensorSIPBAngleShift(measurement.SelectedSensors); } }

        public double Sensor1To2Spacing { get { return sensors.spacings._1To2; } }
        public double Sensor2To3Spacing { get { return sensors.spacings._2To3; } }
        public double Sensor1To3Spacing { get { return sensors.spacings._1To3; } }

        #endregion

        #region public methods

        /// <summary>
        /// Distance between the two sensors of the pair, in meters.
        /// </summary>
        public double CurrentSensorSetSpacing(SensorSets sensorSet)
        {
            return sensors.spacings[sensorSet];
        }

        /// <summary>
        /// Checks a pair of raw readings. Returns 0 when both are inside the converter range, else
        /// bit 0 set for a clipped left reading and bit 1 for a clipped right reading.
        /// </summary>
        public byte SensorValueCheck(int leftSensorValue, int rightSensorValue)
        {
            byte result = 0;
            if (leftSensorValue <= MinSensorValue || leftSensorValue >= MaxSensorValue) result |= 1;
            if (rightSensorValue <= MinSensorValue || rightSensorValue >= MaxSensorValue) result |= 2;
            if (result != 0) logger.Trace("Sensor reading clipped: left = {0}, right = {1}", leftSensorValue, rightSensorValue);
            return result;
        }

        public double GetLeftSensorSIPerBitsRatio(SensorSets sensorSet)
        {
            return sensors.pairs[sensorSet].Item1.MagnitudeCalibrationSipb;
        }

        public double GetRightSensorSIPerBitsRatio(SensorSets sensorSet)
        {
            return sensors.pairs[sensorSet].Item2.MagnitudeCalibrationSipb;
        }

        /// <summary>
        /// The operator calibration angle shift of the left sensor, in radians.
        /// </summary>
        public double GetLeftSensorSIPBAngleShift(SensorSets sensorSet)
        {
            return sensors.pairs[sensorSet].Item1.SipbAngleShift;
        }

        public double GetRightSensorSIPBAngleShift(SensorSets sensorSet)
        {
            return sensors.pairs[sensorSet].Item2.SipbAngleShift;
        }

        public double GetLeftSensorSignalBoardPhaseShift(double RPM, SensorSets sensorSet)
        {
            return SignalBoardPhaseShift(RPM, sensors.pairs[sensorSet].Item1.RevisionLevel);
        }

        public double GetRightSensorSignalBoardPhaseShift(double RPM, SensorSets sensorSet)
        {
            return SignalBoardPhaseShift(RPM, sensors.pairs[sensorSet].Item2.RevisionLevel);
        }

        /// <summary>
        /// Phase delay of the signal conditioning board at the given speed.
        /// </summary>
        private double SignalBoardPhaseShift(double RPM, SignalBoardRevs boardRev)
        {
            double omega = OmegaFromRPM(RPM);

            switch (boardRev)
            {
                case SignalBoardRevs.A2:
                    // one pole, corner frequency in Hz
                    return Math.Atan(omega / OmegaFromCornerFrequency(361.715779754)) % (2 * Math.PI);
                default:
                    throw new ArgumentException("Invalid SignalBoardRevs value in SignalBoardPhaseShift");
            }
        }

        /// <summary>
        /// Phase delay of the DAQ board at the given speed: converter pole, post filter, a
        /// second-order section counted twice, and the U4 pole. It is not reduced modulo 2π.
        /// </summary>
        public double DAQBoardPhaseShift(double RPM, DAQBoardRevs boardRev)
        {
            double omega = OmegaFromRPM(RPM);

            switch (boardRev)
            {
                case DAQBoardRevs.A5:
                case DAQBoardRevs.A6:
                    double secondOrder = Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) + Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))))
                                       - Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) - Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))));
                    return Math.Atan(omega / OmegaFromCornerFrequency(723.431559509))
                           + Math.Atan(omega / OmegaFromCornerFrequency(72.5244671187))
                           + 2 * secondOrder
                           + Math.Atan(omega / OmegaFromCornerFrequency(71.8857014869));
                default:
                    throw new ArgumentException("Invalid DAQBoardRevs value in DAQBoardPhaseShift");
            }
        }

        /// <summary>
        /// The factory calibration phase of the left sensor: its angle polynomial in omega.
        /// </summary>
        public double GetLeftSensorFactoryCalibrationPhaseShift(double RPM, SensorSets sensorSet)
        {
            return Polynomial(sensors.factoryCalibration.AngPolyCoefs[SensorIndexes(sensorSet).Item1], OmegaFromRPM(RPM));
        }

        public double GetRightSensorFactoryCalibrationPhaseShift(double RPM, SensorSets sensorSet)
        {
            return Polynomial(sensors.factoryCalibration.AngPolyCoefs[SensorIndexes(sensorSet).Item2], OmegaFromRPM(RPM));
        }

        /// <summary>
        /// The factory calibration magnitude polynomial of the left sensor in omega; with the
        /// default coefficients (0, 0, 1, 0) it is omega squared.
        /// </summary>
        public double LeftSensorFactoryCalibrationAngularAcceleration(double RPM, SensorSets sensorSet)
        {
            return Polynomial(sensors.factoryCalibration.MagPolyCoefs[SensorIndexes(sensorSet).Item1], OmegaFromRPM(RPM));
        }

        public double RightSensorFactoryCalibrationAngularAcceleration(double RPM, SensorSets sensorSet)
        {
            return Polynomial(sensors.factoryCalibration.MagPolyCoefs[SensorIndexes(sensorSet).Item2], OmegaFromRPM(RPM));
        }

        /// <summary>
        /// --PolySim: presets the factory calibration polynomials of the pair's left and right
        /// sensor to those the DAQ controller simulator applies with -p (magnitude 0.9 w^2 + 0.1 w
        /// and phase pi/300 w on the left, w^2 + 0.2 w and pi/150 w on the right), so that a
        /// measurement against it gives the unbalance one without -p gives. Raises nothing; it runs
        /// as each view model is loaded, before the bindings are refreshed.
        /// </summary>
        public void SetSimulatorPolyCoefs(SensorSets sensorSet)
        {
            Tuple<int, int> rows = SensorIndexes(sensorSet);
            sensors.factoryCalibration.MagPolyCoefs[rows.Item1] = new double[] { 0, 0.1, 0.9, 0 };
            sensors.factoryCalibration.AngPolyCoefs[rows.Item1] = new double[] { 0, Math.PI / 300, 0, 0 };
            sensors.factoryCalibration.MagPolyCoefs[rows.Item2] = new double[] { 0, 0.2, 1, 0 };
            sensors.factoryCalibration.AngPolyCoefs[rows.Item2] = new double[] { 0, Math.PI / 150, 0, 0 };
        }

        /// <summary>
        /// Records one measurement of the factory calibration set in the measurement log: speed,
        /// tag, and both bit force vectors (angles in radians).
        /// </summary>
        public void AddFactoryCalibrationMeasurement(double RPM, string tag, double leftMagnitude, double leftAngle, double rightMagnitude, double rightAngle)
        {
            mLogger.Info("Factory calibration measurement {0}: RPM = {1}, Left = {2} @ {3} rad, Right = {4} @ {5} rad",
                tag, RPM, leftMagnitude, leftAngle, rightMagnitude, rightAngle);
        }

        /// <summary>
        /// 60 RPM is one revolution per second, 2π rad/s.
        /// </summary>
        public double OmegaFromRPM(double RPM)
        {
            return RPM / 60 * 2 * Math.PI;
        }

        public double RadiansToDegrees(double rads)
        {
            return rads * 360 / (2 * Math.PI);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Hz to rad/s.
        /// </summary>
        private double OmegaFromCornerFrequency(double cornerFreq)
        {
            return cornerFreq * 2 * Math.PI;
        }

        /// <summary>
        /// Sum of coefs[k] * x^k.
        /// </summary>
        private static double Polynomial(double[] coefs, double x)
        {
            double result = 0;
            for (int k = 0; k < coefs.Length; k++)
            {
                result += coefs[k] * Math.Pow(x, k);
            }
            return result;
        }

        /// <summary>
        /// Zero-based rows of the left and right sensor of a pair: (0, 1), (1, 2) or (0, 2).
        /// </summary>
        private static Tuple<int, int> SensorIndexes(SensorSets sensorSet)
        {
            switch (sensorSet)
            {
                case SensorSets.SensorsOneAndTwo: return Tuple.Create(0, 1);
                case SensorSets.SensorsTwoAndThree: return Tuple.Create(1, 2);
                case SensorSets.SensorsOneAndThree: return Tuple.Create(0, 2);
            }
            throw new ArgumentException("Bad SensorsSelected value in Sensors.SensorIndexes");
        }

        #endregion
    }
}
