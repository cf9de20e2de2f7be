/*
 * Stores a magnitude and an angle in a struct, so every assignment copies both values. Converts to
 * and from Quantities.Vector by copying the same two fields.
 */
namespace Balancer.SettingsModel
{
    public struct Vector
    {
        public double magnitude;
        public double angle;
        public Vector(Quantities.Vector v)
        {
            magnitude = v.magnitude;
            angle = v.angle;
        }
        public Vector(double magnitude, double angle)
        {
            this.magnitude = magnitude;
            this.angle = angle;
        }

        public Quantities.Vector GetModel()
        {
            return new Quantities.Vector(magnitude, angle);
        }
    }
}
