/*
 * Stores rotor settings: display mass unit, maximum RPM, mass, balance grade, centre-of-mass type
 * and offset, and material density, each seeded from a constant default. The model constructor and
 * GetModel copy the same seven members in the same order, without conversion or range checks, so a
 * round trip returns exactly what was captured.
 */
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class Rotor
    {
        /// <summary>
        /// This constant is a lower limit, not a default. maximumRpm is not checked against it
        /// anywhere in this class.
        /// </summary>
        public const double MinimumRpm = 10;
        public const ZALTEMEX.Quantities.MassUnit MassViewUnitDefault = ZALTEMEX.Quantities.MassUnit.Gram;
        public const double MaximumRpmDefault = 6000;
        public const double MassDefault = 25;
        public const RotorGrades GradeDefault = RotorGrades.G16;
        public const CMPositions MassCenterTypeDefault = CMPositions.Centered;
        public const double MassCenterOffsetFromLeftDefault = 0.508;
        public const MaterialSIDensities DensityDefault = MaterialSIDensities.Steel;

        /// <summary>
        /// massViewUnit and mass are copied separately, so changing the unit here does not rescale
        /// the mass value.
        /// </summary>
        public ZALTEMEX.Quantities.MassUnit massViewUnit = MassViewUnitDefault;
        public double maximumRpm = MaximumRpmDefault;
        public double mass = MassDefault;
        public RotorGrades grade = GradeDefault;
        public CMPositions massCenterType = MassCenterTypeDefault;
        public double massCenterOffsetFromLeft = MassCenterOffsetFromLeftDefault;
        public MaterialSIDensities density = DensityDefault;

        public Rotor()
        { }

        /// <summary>
        /// Overwrites every default with the model's values. A null model throws
        /// NullReferenceException at the first read.
        /// </summary>
        public Rotor(Balancer.Model.Rotor model)
        {
            this.massViewUnit = model.massViewUnit;
            this.maximumRpm = model.maximumRpm;
            this.mass = model.mass;
            this.grade = model.grade;
            this.massCenterType = model.massCenterType;
            this.massCenterOffsetFromLeft = model.massCenterOffsetFromLeft;
            this.density = model.density;
        }

        /// <summary>
        /// Returns a new model on each call, so edits to the returned object leave these fields
        /// unchanged.
        /// </summary>
        public Balancer.Model.Rotor GetModel()
        {
            Balancer.Model.Rotor newModel = new Balancer.Model.Rotor();
            newModel.massViewUnit = this.massViewUnit;
            newModel.maximumRpm = this.maximumRpm;
            newModel.mass = this.mass;
            newModel.grade = this.grade;
            newModel.massCenterType = this.massCenterType;
            newModel.massCenterOffsetFromLeft = this.massCenterOffsetFromLeft;
            newModel.density = this.density;
            return newModel;
        }

    }
}
