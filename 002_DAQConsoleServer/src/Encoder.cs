/*
 * Simulates an encoder by stepping through fixed tables. GetRPM and EncoderCount each move their
 * own wrapping index through a 20-entry array and return a value from it. The resolution and
 * direction properties only hold whatever callers store. Reset rewinds both indexes and clears
 * those settings, while SetEncoderZeroPosition rewinds only the count index.
 */
using System;

namespace DAQConsoleServer
{
    class Encoder
    {
        /// <summary>
        /// Each count must equal the length of its array below, because the wrap checks use these
        /// constants rather than the array lengths.
        /// </summary>
        const int _rpmCount = 20;
        const int _encCount = 20;

        int partPositionResolution;
        int encoderCount;
        int _rpmIndex = 0;
        int[] _rpmValues  = new int[] {1040, 1080, 1120, 1160, 1200, 1280, 1360, 1320, 1280, 1240, 1280, 1240, 1216, 1200, 1160, 1136, 1120, 1080, 1070, 1055};
        int _encIndex = 0;
        int[] _encValues = new int[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 145, 160, 172, 210, 236, 270, 305, 315, 355};

        int _EncoderResolution = 0;
        string _EncoderDirection = "not set";

        public Encoder()
        {
            Console.WriteLine("Encoder initialized:");
            Console.WriteLine("\tEncoderResolution = " + EncoderResolution);
            Console.WriteLine("\tEncoderDirection = " + EncoderDirection);
        }

        public void Reset()
        {
            _rpmIndex = 0;
            _encIndex = 0;

            EncoderResolution = 0;
            EncoderDirection = "";
            PartEffectiveEncoderResolution = 0;
        }

        /// <summary>
        /// Advances before reading, so the first call after construction or Reset returns 1080
        /// (index 1), not 1040. The call that reaches index 19 returns 1055, and the next one wraps
        /// to 1040.
        /// </summary>
        public int GetRPM()
        {
            _rpmIndex++;
            if (_rpmIndex >= _rpmCount)
                _rpmIndex = 0;
            return _rpmValues[_rpmIndex];
        }

        /// <summary>
        /// Reads before advancing, so the first call returns 0 and the twentieth returns 355 before
        /// the index wraps to 0.
        /// </summary>
        public int EncoderCount()
        {
            int count = _encValues[_encIndex];
            _encIndex++;
            Console.WriteLine("EncCount = " + count);

            if (_encIndex >= _encCount)
                _encIndex = 0;
            return count;
        }

        public void SetEncoderZeroPosition()
        {
            Console.WriteLine("EncCount zeroed.");
            _encIndex = 0;
        }

        public int EncoderResolution
        {
            get { return _EncoderResolution; }
            set { _EncoderResolution = value; }
        }

        public int PartEffectiveEncoderResolution
        {
            get { return partPositionResolution; }
            set { partPositionResolution = value; }
        }

        public string EncoderDirection
        {
            get { return _EncoderDirection; }
            set { _EncoderDirection = value; }
        }
    }
}
