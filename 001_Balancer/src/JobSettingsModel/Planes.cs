/*
 * Groups the five planes of a job with the couple spacing. Conversion to and from
 * Balancer.Model.Planes is delegated to Plane's own constructor and GetModel for each plane. Every
 * plane field starts as its own new Plane with default settings.
 */
namespace Balancer.JobSettingsModel {
	public class Planes {
		/// <summary>
		/// Same value as SensorSpacings.SpacingDefault, which is noted there as 20 inches.
		/// </summary>
		public const double CoupleSpacingDefault = 0.508;

		public Plane leftPlane 			= new Plane();
		public Plane rightPlane 		= new Plane();
		public Plane staticUnbalance 	= new Plane(); // staticPlane
		public Plane leftCouple 		= new Plane(); // couplePlane1
		public Plane rightCouple 		= new Plane(); // couplePlane2
		public double coupleSpacing 	= CoupleSpacingDefault;

        public Planes() {
        }

        /// <summary>
        /// Each plane is rebuilt as a new Plane from its model counterpart, so this object holds no
        /// Plane instance taken from the model.
        /// </summary>
        public Planes(Balancer.Model.Planes model) {
            leftPlane       = new Plane         (model.leftPlane);
            rightPlane      = new Plane         (model.rightPlane);
            staticUnbalance = new Plane         (model.staticUnbalance);
            leftCouple      = new Plane         (model.leftCouple);
            rightCouple     = new Plane         (model.rightCouple);
            coupleSpacing   = model.coupleSpacing;
        }

        public Balancer.Model.Planes GetModel() {
            var planes = new Balancer.Model.Planes();

            planes.leftPlane        = leftPlane         .GetModel();
            planes.rightPlane       = rightPlane        .GetModel();
            planes.staticUnbalance  = staticUnbalance   .GetModel();
            planes.leftCouple       = leftCouple        .GetModel();
            planes.rightCouple      = rightCouple       .GetModel();
            planes.coupleSpacing    = coupleSpacing;

            return planes;
        }
	}
}
