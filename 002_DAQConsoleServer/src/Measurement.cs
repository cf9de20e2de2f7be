/*
 * Simulates a measurement run and the signal values that go with it. StartMeasurement marks a run
 * in progress, and each later GetMeasurementPercent call steps the percentage up until it reaches
 * 100 and clears InProgress. RPMScaledStartRPM moves an index through the RPM table, and
 * RPMScaledSinMagnitude reads that same index, so a magnitude always matches the last RPM handed
 * out. The phase methods turn an RPM into angular speed and combine arctangent terms or a linear
 * polynomial.
 */
using System;

namespace DAQConsoleServer
{
    class Measurement
    {
        /// <summary>
        /// Each count must equal the length of its table below, because the wrap checks use these
        /// constants.
        /// </summary>
        const int _mPercentCount = 5;
        const int _startRPMCount = 10;

        string _DAQMode = "not set";
        int _MinRPM = 0;
        int _MaxRPM = 0;
        int _MeasurementRevs = 0;
        string _SensorsSelected = "not set";
        int _IndexSamplesPerRev = 0;
        /// <summary>
        /// Reset leaves this field alone, so a timeout set earlier survives it.
        /// </summary>
        double _measurementTimeOut = 0;

        int _mPercentIndex = 0;
        // simulation measurement % 0, 25, 50, 75, 100
        int[] _mPercentValues = new int[] { 0, 25, 50, 75, 100};  // 25% measurement % increment
        bool _mInProgress = false;

        int _startRPMIndex = 0;
        int[] _rpmValues = new int[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };

        int[] _rpmSquaredSinMagnitude = new int[] { 25, 100, 225, 400, 625,
            900, 1225, 1600, 2025, 2500};

        // random sample value generator
        Random rng = new Random();
        int _s1SingleSampleValue;
        int _s2SingleSampleValue;
        int _s3SingleSampleValue;
        int _startRPM;
              

        /// <summary>
        /// The values printed here are the field defaults, "not set" and 0. Reset then replaces the
        /// strings with "" and the numbers with 0.
        /// </summary>
        public Measurement()
        {
            Console.WriteLine("Measurement initialized:");
            Console.WriteLine("\tInProgress = " + InProgress);
            Console.WriteLine("\tDAQMode = " + DAQMode.ToString());
            Console.WriteLine("\tMinRPM = " + MinRPM);
            Console.WriteLine("\tMaxRPM = " + _MaxRPM);
            Console.WriteLine("\tMeasurementRevs = " + MeasurementRevs);
            Console.WriteLine("\tSensorsSelected = " + SensorsSelected.ToString());
            Console.WriteLine("\tIndexSamplesPerRev = " + IndexSamplesPerRev);

            Reset();
        }

        public void Reset()
        {
            _mPercentIndex = 0;
            _mInProgress = false;
            DAQMode = "";
            MinRPM = 0;
            MaxRPM = 0;
            MeasurementRevs = 0;
            SensorsSelected = "";
            IndexSamplesPerRev = 0;
            _s1SingleSampleValue = 0;
            _s2SingleSampleValue = 0;
            _s3SingleSampleValue = 0;
            // _startRPMIndex is left as it is, so the RPM table keeps its position across a Reset.
            StartRPM = 0;
    }

        // indicates if the Server side is performing a measurement or not
        public bool InProgress
        {
            get { return _mInProgress; }
        }

        /// <summary>
        /// Advances before reading: the first read returns 200, the read that reaches index 9
        /// returns 1000, and the next read wraps to 100.
        /// </summary>
        public int RPMScaledStartRPM
        {
            get
            {
                _startRPMIndex++;
                if (_startRPMIndex >= _startRPMCount)
                    _startRPMIndex = 0;
                    return _rpmValues[_startRPMIndex];
            }
        }

        /// <summary>
        /// Computes an int magnitude that grows with the square of the RPM at the shared table
        /// index, scaled so that 100 RPM gives 25 without a polynomial. Without UsePoly only
        /// stator0 is nonzero, so the result is 25*(rpm/100)^2, for example about 225 at 300 RPM,
        /// truncated toward zero by the cast. With the left polynomial at 100 RPM the result is
        /// 22.5 + 2.5/10.47, about 22.74, which is returned as 22.
        /// </summary>
        public int RPMScaledSinMagnitude(bool Left, bool UsePoly)
        {
            double stator2;
            double stator1;
            double stator0;
            double rotor1;
            double rotorMax = 25;

            if (UsePoly)
            {

                if (Left)
                {
                    stator2 = 0;
                    stator1 = 0.1;     // par4=0.1
                    stator0 = 0.9;
                    rotor1 = 0;    //par6=0
                }
                else // right
                {
                    stator2 = 0;
                    stator1 = 0.2;
                    stator0 = 1;
                    rotor1 = 0;//par6=0
                }
            }
            else
            {
                stator2 = 0;
                stator1 = 0;
                stator0 = 1;
                rotor1 = 0;
            }
            //********************
            // yc = (a/w^2)* ( w^2;w; 1) . ( aw^2;bw;c) = abscissa of X.vector
            // Give us Magnitude coef: 
            double omega = OmegaFromRPM(_rpmValues[_startRPMIndex]);
            double aw_square = rotorMax/Math.Pow(OmegaFromRPM(100), 2);
            int mag = (int)(aw_square * (rotor1 * Math.Pow(omega, 3) +
                                     stator0 * Math.Pow(omega, 2) +
                                     stator1 * omega +
                                     stator2));
            return mag;
        }

        public void StartMeasurement()
        {
            _mPercentIndex = 0;
            // Rewinds the percent index so the first GetMeasurementPercent returns 25. StartRPM is
            // set to 1200 regardless of the RPM table.
            _mInProgress = true;
            StartRPM = 1200;
        }

        /// <summary>
        /// Prints the current value, then advances. After StartMeasurement the calls return 25, 50,
        /// 75 and 100, and the call returning 100 clears InProgress. A fifth call wraps to 0 and
        /// does not set InProgress again.
        /// </summary>
        public int GetMeasurementPercent()
        {
            Console.WriteLine("RPM = " + _mPercentValues[_mPercentIndex]);

            _mPercentIndex++;
            if (_mPercentIndex >= _mPercentCount)
                _mPercentIndex = 0;

            if(_mPercentValues[_mPercentIndex] == 100)
                _mInProgress = false;

            return _mPercentValues[_mPercentIndex];
        }

        public void AbortMeasurement()
        {
            _mPercentIndex = 0;
            _mInProgress = false;
        }

        public string DAQMode
        {
            get { return _DAQMode; }
            set { _DAQMode = value; }
        }

        public int MinRPM
        {
            get { return _MinRPM; }
            set { _MinRPM = value; }
        }

        public int MaxRPM
        {
            get { return _MaxRPM; }
            set { _MaxRPM = value; }
        }

        public int StartRPM
        {
            get { return _startRPM; }
            set { _startRPM = value; }
        }

        public int MeasurementRevs
        {
            get { return _MeasurementRevs; }
            set { _MeasurementRevs = value; }
        }

        public string SensorsSelected
        {
            get { return _SensorsSelected; }
            set { _SensorsSelected = value; }
        }

        public int IndexSamplesPerRev
        {
            get { return _IndexSamplesPerRev; }
            set { _IndexSamplesPerRev = value; }
        }

        public double MeasurementTimeOut
        {
            get { return _measurementTimeOut; }
            set { _measurementTimeOut = value; }
        }

        public int S1SingleSampleValue
        {
            // Next excludes its upper bound, so each read gives a fresh value from 0 to 4095.
            get { return rng.Next(0, 4096); }
        }

        public int S2SingleSampleValue
        {
            get { return rng.Next(0, 4096); }
        }

        public int S3SingleSampleValue
        {
            get { return rng.Next(0, 4096); }
        }

        //T Constant Signal Board 2-AO-3
        public double SignalBoardPhaseShift(double RPM, SignalBoardsRev boardRev)
        {
            // Returns radians: the arctangent of the RPM's rotational frequency over the corner
            // frequency. For positive RPM this lies between 0 and pi/2, so the 2pi modulo leaves
            // it unchanged. Any rev other than A2 throws.
            double omega = OmegaFromRPM(RPM);

            double H_TF = 0.0;

            SignalBoardsRev hwrRev = boardRev;  // pcbrev limit fcns to only the relevant switch codeblock

            switch (hwrRev)
            {
                case SignalBoardsRev.A2:

                    double PS_33_4_NEG_1_3_fcorner = 361.715779754;

                    H_TF = (Math.Atan(omega / OmegaFromCornerFrequency(PS_33_4_NEG_1_3_fcorner))) % (2 * Math.PI);
                    // 2pi modulo * in RADIANS *

                    return H_TF;
                default:
                    throw new Exception("Invalid SignalBoardRevs value in SignalBoardPhaseShift");
            }
        }

        // T Constant DAQ BOARD LEFT Rev A5 and A6
        public double DAQBoardPhaseShift(double RPM, DAQBoardRevs boardRev)
        {
            // A5 and A6 share one model, the sum of five arctangent phase terms in radians. Unlike
            // the signal board result, this sum is not wrapped by a modulo. Any other rev throws.
            double omega = OmegaFromRPM(RPM);
            double H_TF = 0.0;
            double taps1 = 0.0, taps2 = 0.0, taps3 = 0.0, taps4 = 0.0, taps5 = 0.0;
        
            switch (boardRev)
            {
                case DAQBoardRevs.A5:
                case DAQBoardRevs.A6:
                    taps1 = (Math.Atan(omega / OmegaFromCornerFrequency(723.431559509))); //  A to D Filter Z pole  

                    taps2 = (Math.Atan(omega / OmegaFromCornerFrequency(72.5244671187))); // R/D Analog Post Filter

                    taps3 = Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) + Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))))
                          - Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) - Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))));

                    // Same expression as taps3, so this term enters the sum twice.
                    taps4 = Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) + Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))))
                          - Math.Atan(0.707 * (2 * (omega / OmegaFromCornerFrequency(67.3252934102)) - Math.Sqrt(4 - Math.Pow(1.4144271570014144, 2))));

                    taps5 = (Math.Atan(omega / OmegaFromCornerFrequency(71.8857014869))); // U4

                    H_TF = (taps1 + taps2 + taps3 + taps4 + taps5);

                    return H_TF;
                default:
                    throw new Exception("Invalid DAQBoardRevs value in DAQBoardPhaseShift");
            }
        }

        /// <summary>
        /// With UsePoly the phase is pi/300 * omega, which works out to pi^2 * RPM / 9000, about
        /// 1.32 rad at 1200 RPM. Without UsePoly it is 0.
        /// </summary>
        public double LeftPolyPhase(int RPM, bool UsePoly)
        {
            double polyPhaseShift = 0.0;

            double omega;
            if (UsePoly)
            {
                omega = OmegaFromRPM(RPM);
                polyPhaseShift = (0.0 * Math.Pow(omega, 3) +
                                        0.0 * Math.Pow(omega, 2) +
                                       Math.PI / 300 * omega +
                                       0.0);
                return polyPhaseShift;
            }
            else
                return 0.0;
        }

        /// <summary>
        /// Same form as LeftPolyPhase with twice the slope, so about 2.63 rad at 1200 RPM.
        /// </summary>
        public double RightPolyPhase(int RPM, bool UsePoly)
        {
            double omega;
            double polyPhaseShift = 0.0;

            if (UsePoly)
            {
                omega = OmegaFromRPM(RPM);
                polyPhaseShift = (0.0 * Math.Pow(omega, 3) +
                                        0.0 * Math.Pow(omega, 2) +
                                       Math.PI / 150 * omega +
                                       0.0);
                return polyPhaseShift;
            }
            else
                return 0.0;
        }

        /// <summary>
        /// Converts revolutions per minute to radians per second: 60 RPM gives 2pi, about 6.28.
        /// </summary>
        double OmegaFromRPM(double RPM)
        {
            return (RPM / 60 * 2 * Math.PI);
        }

        /// <summary>
        /// Converts hertz to radians per second, so it can be divided into an OmegaFromRPM result
        /// as a ratio.
        /// </summary>
        double OmegaFromCornerFrequency(double cornerFreq)
        {
            return (cornerFreq * 2 * Math.PI);
        }

        double RadiansToDegrees(double rads)
        {
            // Maps 2pi radians to 360 degrees, so pi becomes 180.
            return (rads * 360 / (2 * Math.PI)); 
        }
    }
}
