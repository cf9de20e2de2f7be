/*
 * Holds the machine settings (operator name, maximum part radius and maxVFDOutputRPM) and copies
 * them to and from Model.Machine.
 */
namespace Balancer.SettingsModel
{
    public class Machine
    {
        public const string OperatorNameDefault = "Default Operator Name";
        /// <summary>
        /// The radius stays 0.0 until a model or the legacy settings supply one.
        /// </summary>
        public const double MaxRadiusDefault = 0.000;
        public double maxRadius = MaxRadiusDefault;
        public string operatorName = OperatorNameDefault;
        /// <summary>
        /// Part RPM at 100% drive output, kept for the VFD (Legacy.VFD.MaxVFDOutputRPM).
        /// </summary>
        public int maxVFDOutputRPM = Legacy.VFD.MaxVFDOutputRPMDefault;
        public Machine() { }
        public Machine(Model.Machine model)
        {
            maxRadius = model.maxRadius;
            operatorName = model.operatorName;
            maxVFDOutputRPM = model.maxVFDOutputRPM;
        }

        public Model.Machine GetModel()
        {
            Model.Machine model = new Model.Machine();
            model.maxRadius = maxRadius;
            model.operatorName = operatorName;
            model.maxVFDOutputRPM = maxVFDOutputRPM;
            return model;
        }

        /// <summary>
        /// Reads only operatorName and maxRadius from the application's saved settings, so
        /// maxVFDOutputRPM keeps its value. SettingsModelRoot.LoadLegacySettings does not call this
        /// method.
        /// </summary>
        public void LoadLegacySettings()
        {
            operatorName = Properties.Settings.Default.BalancerOperatorName;
            maxRadius = Properties.Settings.Default.MaxPartRadius;
        }
    }
}
