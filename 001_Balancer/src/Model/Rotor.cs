/*
 * Describes the rotor: its mass and the unit it is shown in, speed limit, grade, centre-of-mass
 * placement and offset, and material, each taken from its SettingsModel.Rotor default.
 */
using ZALTEMEX.Quantities;

namespace Balancer.Model
{
    /// <summary>
    /// Rotor data; rpm is the current speed and is not saved.
    /// </summary>
    public class Rotor
    {
        public MassUnit massViewUnit = SettingsModel.Rotor.MassViewUnitDefault;
        public double maximumRpm = SettingsModel.Rotor.MaximumRpmDefault;
        public double mass = SettingsModel.Rotor.MassDefault;
        public RotorGrades grade = SettingsModel.Rotor.GradeDefault;
        public CMPositions massCenterType = SettingsModel.Rotor.MassCenterTypeDefault;
        public double massCenterOffsetFromLeft = SettingsModel.Rotor.MassCenterOffsetFromLeftDefault;
        public MaterialSIDensities density = SettingsModel.Rotor.DensityDefault;
        /// <summary>
        /// Starts at zero rather than from a SettingsModel default.
        /// </summary>
        public double rpm = 0.0;

        public Rotor() { }
    }
}
