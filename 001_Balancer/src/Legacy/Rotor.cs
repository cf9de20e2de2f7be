using PhysicsUnits;

namespace Balancer.Legacy
{
    /// <summary>
    /// The rotor as the hole calculations see it in one correction plane. It keeps no values of its
    /// own: every property reads and writes the plane it was built on, so a change made here is a
    /// change of that plane. All values are SI, angles in radians.
    /// </summary>
    public class Rotor
    {
        private Balancer.ViewModel.Plane plane;

        public Rotor(Balancer.ViewModel.Plane plane)
        {
            this.plane = plane;
        }

        public Length PhysicalRadius
        {
            get { return plane.PhysicalRadius; }
            set { plane.PhysicalRadius = value; }
        }

        /// <summary>
        /// A new Length on every read; assign the property to change the plane.
        /// </summary>
        public Length Thickness
        {
            get { return new Length(plane.Thickness); }
            set { plane.Thickness = value.ModelUnitsValue; }
        }

        public Balancer.Model.MaterialSIDensities Density
        {
            get { return plane.Density; }
            set { plane.Density = value; }
        }

        public double CorrectionRadius
        {
            get { return plane.CorrectionRadius; }
            set { plane.CorrectionRadius = value; }
        }

        /// <summary>
        /// Start of the sector of the rotor that may be drilled.
        /// </summary>
        public double StartAngle
        {
            get { return plane.StartAngle; }
            set { plane.StartAngle = value; }
        }

        public double EndAngle
        {
            get { return plane.EndAngle; }
            set { plane.EndAngle = value; }
        }
    }
}
