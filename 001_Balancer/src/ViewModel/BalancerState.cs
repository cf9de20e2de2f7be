namespace Balancer.ViewModel
{
    /// <summary>
    /// What the machine state display shows; an active E-stop outranks calibration.
    /// </summary>
    public enum BalancerState
    {
        UNCALIBRATED,
        CALIBRATED,
        ESTOP
    }
}
