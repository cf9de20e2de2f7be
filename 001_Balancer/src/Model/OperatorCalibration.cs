namespace Balancer.Model
{
    /// <summary>
    /// The correction percentage and the known trial-mass vector of each plane.
    /// </summary>
    public class OperatorCalibration
    {
        public double unbalanceCorrectionPercentage;
        public Quantities.Vector rightKnownMassVector;
        public Quantities.Vector leftKnownMassVector;

        public OperatorCalibration()
        {
            Reset();
        }

        /// <summary>
        /// Returns all three values to the SettingsModel.OperatorCalibration defaults.
        /// </summary>
        public void Reset()
        {
            unbalanceCorrectionPercentage = SettingsModel.OperatorCalibration.UnbalanceCorrectionPercentageDefault;
            rightKnownMassVector = SettingsModel.OperatorCalibration.RightKnownMassVectorDefault.GetModel();
            leftKnownMassVector = SettingsModel.OperatorCalibration.LeftKnownMassVectorDefault.GetModel();
        }
    }
}
