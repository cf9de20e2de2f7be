/*
 * Holds operator calibration settings. The small Vector struct mirrors Quantities.Vector as a
 * magnitude and angle pair, so it can be stored as plain fields. OperatorCalibration copies the
 * correction percentage and the two known-mass vectors from the model, and GetModel builds a new
 * model from them.
 */
namespace Balancer.JobSettingsModel {
	public struct Vector {
		public double magnitude;

		public double angle;

		public Vector(Quantities.Vector v) {
			magnitude = v.magnitude;
			angle = v.angle;
		}

		public Vector(double magnitude, double angle) {
			this.magnitude = magnitude;
			this.angle = angle;
		}

		public Quantities.Vector GetModel() {
			return new Quantities.Vector(magnitude, angle);
		}
	}

	public class OperatorCalibration {
		public const double UnbalanceCorrectionPercentageDefault = 100.0;
		public double	unbalanceCorrectionPercentage	= UnbalanceCorrectionPercentageDefault;

		public static readonly Vector RightKnownMassVectorDefault	= new Vector(0.035, 0);
		public static readonly Vector LeftKnownMassVectorDefault	= new Vector(0.035, 0);
		
		/// <summary>
		/// Vector is a struct, so this assignment copies the default value; editing either field
		/// never changes RightKnownMassVectorDefault or LeftKnownMassVectorDefault.
		/// </summary>
		public Vector rightPlaneMassVector 	= RightKnownMassVectorDefault;
        public Vector leftPlaneMassVector   = LeftKnownMassVectorDefault;

		public OperatorCalibration() {
		}

		public OperatorCalibration(Balancer.Model.OperatorCalibration shopCalibration) {
			unbalanceCorrectionPercentage	= shopCalibration.unbalanceCorrectionPercentage	;
			// The model's rightKnownMassVector and leftKnownMassVector map to the plane mass
			// vector fields here, converted through the Vector copy constructor.
			rightPlaneMassVector			= new Vector(shopCalibration.rightKnownMassVector)	;
			leftPlaneMassVector				= new Vector(shopCalibration.leftKnownMassVector)	;
		}

		public Balancer.Model.OperatorCalibration GetModel() {
			var shopCalibration	= new Balancer.Model.OperatorCalibration();
			shopCalibration.unbalanceCorrectionPercentage	= unbalanceCorrectionPercentage	;
			shopCalibration.rightKnownMassVector			= rightPlaneMassVector	.GetModel();
			shopCalibration.leftKnownMassVector				= leftPlaneMassVector	.GetModel();
			return shopCalibration;
		}
	}
}
