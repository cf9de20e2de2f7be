/*
 * Holds the three pairwise distances between sensors 1, 2 and 3, each defaulting to
 * SpacingDefault, and copies them to and from Balancer.Model.SensorSpacings.
 */
namespace Balancer.JobSettingsModel {
	public class SensorSpacings {
		public const double SpacingDefault  = 0.508; // 20"
		public const double SpacingMinimum	= 0.025; // 1"

		public double _1To2 = SpacingDefault;
		public double _2To3 = SpacingDefault;
		public double _1To3 = SpacingDefault;

        public SensorSpacings() {
        }

        public SensorSpacings(Balancer.Model.SensorSpacings model) {
            _1To2 = model._1To2;
            _2To3 = model._2To3;
            _1To3 = model._1To3;
        }

        /// <summary>
        /// Returns a new model object on each call, holding copies of the three values.
        /// </summary>
        public Balancer.Model.SensorSpacings GetModel() {
            var sensorSpacings = new Balancer.Model.SensorSpacings();
            sensorSpacings._1To2 = _1To2;
            sensorSpacings._2To3 = _2To3;
            sensorSpacings._1To3 = _1To3;
            return sensorSpacings;
        }
    }
}
