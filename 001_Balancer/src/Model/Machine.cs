namespace Balancer.Model
{
    public class Machine
    {
        public double maxRadius = SettingsModel.Machine.MaxRadiusDefault;
        public string operatorName = SettingsModel.Machine.OperatorNameDefault;

        public Machine() { }
    }
}
