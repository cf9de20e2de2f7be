/*
 * Holds the unbalance correction percentage and a known mass vector for each plane, and copies
 * them to and from Model.OperatorCalibration, whose vector fields are named rightKnownMassVector
 * and leftKnownMassVector. LoadLegacySettings rebuilds both vectors from saved application
 * settings.
 */
namespace Balancer.SettingsModel
{
    public class OperatorCalibration
    {
        public const double UnbalanceCorrectionPercentageDefault = 100.0;
        /// <summary>
        /// Magnitude 0.035 and angle 0.0, in the constructor's (magnitude, angle) order. Vector is
        /// a struct, so the fields below take copies, and changing them leaves these defaults as
        /// they are.
        /// </summary>
        public static readonly Vector RightKnownMassVectorDefault = new Vector(0.035, 0.0);
        public static readonly Vector LeftKnownMassVectorDefault = new Vector(0.035, 0.0);

        public double unbalanceCorrectionPercentage = UnbalanceCorrectionPercentageDefault;
        public Vector rightPlaneMassVector = RightKnownMassVectorDefault;
        public Vector leftPlaneMassVector = LeftKnownMassVectorDefault;

        public OperatorCalibration() { }

        public OperatorCalibration(Model.OperatorCalibration shopCalibration)
        {
            unbalanceCorrectionPercentage = shopCalibration.unbalanceCorrectionPercentage;
            rightPlaneMassVector = new Vector(shopCalibration.rightKnownMassVector);
            leftPlaneMassVector = new Vector(shopCalibration.leftKnownMassVector);
        }

        public Model.OperatorCalibration GetModel()
        {
            Model.OperatorCalibration shopCalibration = new Model.OperatorCalibration();
            shopCalibration.unbalanceCorrectionPercentage = unbalanceCorrectionPercentage;
            shopCalibration.rightKnownMassVector = rightPlaneMassVector.GetModel();
            shopCalibration.leftKnownMassVector = leftPlaneMassVector.GetModel();
            return shopCalibration;
        }
        /// <summary>
        /// Leaves unbalanceCorrectionPercentage unchanged and pairs each plane's saved mass with
        /// its saved angle, in that order.
        /// </summary>
        public void LoadLegacySettings()
        {
            leftPlaneMassVector = new Vector(
                Properties.Settings.Default.LeftKnownMass,
                Properties.Settings.Default.LeftKnownAngle
                );
            rightPlaneMassVector = new Vector(
                Properties.Settings.Default.RightKnownMass,
                Properties.Settings.Default.RightKnownAngle
                );
        }
    }
}
