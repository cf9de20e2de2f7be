using System;

namespace DAQConsoleServer
{
    /// <summary>
    /// Holds the last commanded drive state only; setters store values without range checks, so the
    /// output percentage is not clamped to 0 to 100.
    /// </summary>
    class VFD
    {
        private int _VFDOutput = 0;
        private bool _MotorRunning = false;
        private bool _MotorForward = true;

        /// <summary>
        /// Prints the startup state, which is always zero output, stopped and forward.
        /// </summary>
        public VFD()
        {
            Console.WriteLine("VFD initialized:");
            Console.WriteLine("\tVFDOutput = " + VFDOutoutPercent);
            Console.WriteLine("\tMotorRunning = " + MotorRunning);
            Console.WriteLine("\tMotorForward = " + MotorForward);
        }

        /// <summary>
        /// Restores the same defaults the fields start with: zero output, stopped, forward.
        /// </summary>
        public void Reset()
        {
            VFDOutoutPercent = 0;
            MotorRunning = false;
            MotorForward = true;
        }

        public int VFDOutoutPercent
        {
            get { return _VFDOutput; }
            set { _VFDOutput = value; }
        }

        /// <summary>
        /// True if motor is set to run, false if motor is set to stop
        /// </summary>
        public bool MotorRunning
        {
            get { return _MotorRunning; }
            set { _MotorRunning = value; }
        }

        /// <summary>
        /// True if motor is set to run forward, false if motor is set to run backward
        /// </summary>
        public bool MotorForward
        {
            get { return _MotorForward; }
            set { _MotorForward = value; }
        }
    }
}
