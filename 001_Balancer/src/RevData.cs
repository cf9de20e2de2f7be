/*
 * Holds one revolution of paired left and right sensor samples, with the shaft angle of each
 * sample, in arrays sized once at construction. RecordSensorReadings fills slot sampleNum - 1 and
 * derives the angle from encoder counts or from elapsed time, depending on the mode string in
 * RevMeasurementMode. That mode must be set before recording, and so must LeadInTime and Duration
 * for the time-based modes. The parent MeasurementData supplies the encoder resolution, the sample
 * period and the sensor check. DeepCopy produces an independent copy detached from that parent.
 */
using System;

using NLog;
using Utilities;

namespace Balancer
{
    public class RevData
     {
         #region Private Variables
      
        static Logger logger = LogManager.GetCurrentClassLogger();
        static Logger mLogger = LogManager.GetLogger("MeasLogger");

        /// <summary>
        /// RecordSensorReadings reads the resolution, sample period and sensor checker from this
        /// parent, so it must be non-null while recording.
        /// </summary>
        private MeasurementData _parentMData;
        private int _numSamples;
        private double[] _leftSensorSample;
        private double[] _rightSensorSample;
        private double[] _sampleAngle;
        private string _measMode;
        public double _leadInTime;
        public double _leadOutTime;
        public double _duration;

         #endregion

        #region Constructor
        /// <summary>
        /// All three arrays take numSamples as their length. The mode starts as null, which matches
        /// no case in RecordSensorReadings, so recording throws until RevMeasurementMode is set.
        /// </summary>
        public RevData(int numSamples, MeasurementData parentMeasData)
        {
            _numSamples = numSamples;
            _leftSensorSample = new double[numSamples];
            _rightSensorSample = new double[numSamples];
            _sampleAngle = new double[numSamples];
            _parentMData = parentMeasData;
            _leadInTime = 0.0;
            _leadOutTime = 0.0;
            _duration = 0.0;
            _measMode = null;

        }
        #endregion

        #region Properties


        /// <summary>
        /// Returns the live array, not a copy, so writes through it change this revolution's data.
        /// </summary>
        public double[] LeftSensorSample
        {
            get { return _leftSensorSample; }
        }
        
        public double[] RightSensorSample
        {
            get { return _rightSensorSample; }
        }
        
        public double[] SampleAngle
        {
            get { return _sampleAngle; }
        }
        
        public string RevMeasurementMode
        {
            get { return _measMode; }
            set { _measMode=value; }
        }
        
        /// <summary>
        /// Setting this does not resize the arrays, but DeepCopy sizes its copies and loops by this
        /// value.
        /// </summary>
        public int NumSamples
        {
            get { return _numSamples; }
            set { _numSamples=value; }
        }

        public double LeadInTime
        {
            get { return _leadInTime; }
            set { _leadInTime = value; }
        }

        public double LeadOutTime
        {
            get { return _leadOutTime; }
            set { _leadOutTime = value; }
        }

        public double Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        #endregion

        #region Methods
        public RevData DeepCopy()
        {
            // MemberwiseClone copies the scalars and the mode, and the three arrays are then
            // replaced by fresh ones so the copy shares no samples. Clearing the parent leaves the
            // copy holding data only, with no parent for RecordSensorReadings to reach.
            RevData _new = (RevData)this.MemberwiseClone();
            _new._leftSensorSample = new double[this.NumSamples];
            _new._rightSensorSample = new double[this.NumSamples];
            _new._sampleAngle = new double[this.NumSamples];
            for (int i = 0; i < this.NumSamples; i++)
            {
                _new._leftSensorSample[i] = this._leftSensorSample[i];
                _new._rightSensorSample[i] = this._rightSensorSample[i];
                _new._sampleAngle[i] = this._sampleAngle[i];
            }
            _new._parentMData = null;
            return (_new);
        }

        /// <summary>
        /// Stores sample sampleNum, which is 1-based, at index sampleNum - 1. It returns the
        /// parent's sensor validity code, and the sample is stored whatever that code says.
        /// </summary>
        public byte RecordSensorReadings(int rev, int sampleNum, int leftSensorValue, int rightSensorValue, double leftSensorOffset, double rightSensorOffset, SensorLocation leftSensorLocation, SensorLocation rightSensorLocation)
        {

            byte _rVal = 0;
            switch (_measMode)
            {
                case "EncoderOnPartWithIndex":
                case "EncoderOnPartNoIndex":


                    // Angle from the encoder count: with a resolution of 1024, sample 257 lies at
                    // 2π·256/1024 = π/2.
                    _sampleAngle[sampleNum - 1] = 2.0 * Math.PI * ((double)(sampleNum - 1) / (double)_parentMData.EncoderResolution);
                    break;
                case "EncoderOnMotorIndexOnPart":
                case "IndexOnlyOnPart":
                    // Angle from time: lead-in plus the elapsed sample periods, as a share of the
                    // revolution duration. A lead-in of 0.002 s, a period of 0.001 s, a duration
                    // of 0.1 s and sample 3 give 2π·0.004/0.1, about 0.251 rad; a zero Duration
                    // gives an infinite or NaN angle.
                    _sampleAngle[sampleNum - 1] = 2.0 * Math.PI * ((_leadInTime + ((sampleNum - 1) * _parentMData.SamplePeriod)) / _duration);
                    break;
                default:
                    // Any other mode, null included, is logged as fatal and the
                    // NotSupportedException is rethrown, so no sample is stored.
                    try
                    {
                        // panic, user has changed this
                        throw new NotSupportedException("Invalid Measurement Mode in AccumulateSensorReadings");
                    }
                    catch (System.NotSupportedException e)
                    {
                        logger.Fatal(e, "Invalid Measurement Mode in AccumulateSensorReadings");
                        throw;
                    }
            }

            //check for valid sensor readings
            _rVal = _parentMData.SENS.SensorValueCheck(leftSensorValue, rightSensorValue);

            // The offset is subtracted first, then the result is multiplied by the integer value
            // of the sensor's SensorLocation.
            _leftSensorSample[sampleNum - 1] = (leftSensorValue - leftSensorOffset) * (int)leftSensorLocation;
            _rightSensorSample[sampleNum - 1] =  (rightSensorValue - rightSensorOffset) * (int)rightSensorLocation;

            return _rVal;
        }
        #endregion
     }
}
