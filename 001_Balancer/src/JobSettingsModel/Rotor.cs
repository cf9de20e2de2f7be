/*
 * Holds rotor settings with named defaults: mass and its display unit, the speed limit, the
 * balance grade, the centre-of-mass position and the material density. It converts them to and
 * from Balancer.Model.Rotor by copying all seven fields in each direction. RotorGrade is a local
 * alias for Balancer.RotorGrades.
 */
using RotorGrade = Balancer.RotorGrades;
using ZALTEMEX.Quantities;
using Balancer.JobModel;
using Balancer.Model;

namespace Balancer.JobSettingsModel {
	public class Rotor {
		/// <summary>
		/// A fixed lower speed bound, kept only as a constant; unlike the *Default constants, it
		/// sets no field.
		/// </summary>
		public const double MinimumRpm				= 10			;

		public const MassUnit MassViewUnitDefault	= MassUnit.Kilogram;
		public const double MaximumRpmDefault 		= 6000;
		public const double MassDefault				= 25;
		public const RotorGrade GradeDefault		= RotorGrade.G16;
		public const CMPositions MassCenterTypeDefault			= CMPositions.Centered;
		/// <summary>
		/// Used as the starting offset even though massCenterType starts as Centered; 0.508 matches
		/// the default couple and sensor spacings.
		/// </summary>
		public const double MassCenterOffsetFromLeftDefault		= 0.508;
		public const MaterialSIDensities DensityDefault 		= MaterialSIDensities.Steel;

		public MassUnit massViewUnit 				= MassViewUnitDefault;
		public double maximumRpm 					= MaximumRpmDefault;
		public double mass 							= MassDefault;
		public RotorGrade grade 					= GradeDefault;
		public CMPositions massCenterType 				= MassCenterTypeDefault;
		public double massCenterOffsetFromLeft 		= MassCenterOffsetFromLeftDefault;
		public MaterialSIDensities density 				= DensityDefault;

        public Rotor() {
        }

        public Rotor(Balancer.Model.Rotor model) {
            massViewUnit            = model.massViewUnit;
            maximumRpm              = model.maximumRpm;
            mass                    = model.mass;
            grade                   = model.grade;
            massCenterType          = model.massCenterType;
            massCenterOffsetFromLeft= model.massCenterOffsetFromLeft;
            density                 = model.density;
        }

        /// <summary>
        /// Builds a new model object on each call, so the rotor it returns can be changed without
        /// affecting these settings.
        /// </summary>
        public Balancer.Model.Rotor GetModel() {
            var rotor = new Balancer.Model.Rotor();

            rotor.massViewUnit                  = massViewUnit;
            rotor.maximumRpm                    = maximumRpm;
            rotor.mass                          = mass;
            rotor.grade                         = grade;
            rotor.massCenterType                = massCenterType;
            rotor.massCenterOffsetFromLeft      = massCenterOffsetFromLeft;
            rotor.density                       = density;

            return rotor;
        }
	}
}
