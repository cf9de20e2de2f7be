namespace Balancer.Model
{
    public class Machine
    {
        public double maxRadius = SettingsModel.Machine.MaxRadiusDefault;
        public string operatorName = SettingsModel.Machine.OperatorNameDefault;
        /// <summary>
        /// Part RPM at 100% drive output (Legacy.VFD.MaxVFDOutputRPM).
        /// </summary>
        public int maxVFDOutputRPM = Legacy.VFD.MaxVFDOutputRPMDefault;

        public Machine() { }
    }
}
