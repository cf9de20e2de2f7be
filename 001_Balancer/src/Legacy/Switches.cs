namespace Balancer.Legacy
{
    /// <summary>
    /// The machine's switches as the DAQ reports them (MODEL.SWITCH): the emergency stop and the
    /// RPM mode switch (VFD gives the motor to the DAQ, Manual to the operator).
    /// </summary>
    public class Switches : LamdaExpressionINotifyPropertyChanged
    {
        private bool _eStopActive;
        public bool EStopActive
        {
            get { return _eStopActive; }
            set { if (value != _eStopActive) { _eStopActive = value; NotifyPropertyChanged(() => EStopActive); } }
        }

        private bool _motorUnderDAQControl;
        public bool MotorUnderDAQControl
        {
            get { return _motorUnderDAQControl; }
            set { if (value != _motorUnderDAQControl) { _motorUnderDAQControl = value; NotifyPropertyChanged(() => MotorUnderDAQControl); } }
        }
    }
}
