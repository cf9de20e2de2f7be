/*
 * Implements IDrill by forwarding every property and Reset to the inner drill held in the public
 * drill field, which is a DebugDrill when no inner drill is given.
 */
namespace Balancer.Model
{
    public class DrillProxy : IDrill
    {
        /// <summary>
        /// Each member reads this field at call time, so replacing it sends all later calls to the
        /// new drill.
        /// </summary>
        public IDrill drill;
        public DrillProxy() : this(new DebugDrill()) { }

        public DrillProxy(IDrill inner)
        {
            this.drill = inner;
            // Resets the wrapped drill at once, so values set on it before wrapping are replaced
            // by its defaults; a null inner throws NullReferenceException here.
            Reset();
        }

        public double Diameter
        {
            get { return drill.Diameter; }
            set { drill.Diameter = value; }
        }

        public double IncludedTipAngle
        {
            get { return drill.IncludedTipAngle; }
            set { drill.IncludedTipAngle = value; }
        }

        public double BitDepthMaximum
        {
            get { return drill.BitDepthMaximum; }
            set { drill.BitDepthMaximum = value; }
        }

        public double OperatorDepthMaximum
        {
            get { return drill.OperatorDepthMaximum; }
            set { drill.OperatorDepthMaximum = value; }
        }

        public double DrillHoleClearance
        {
            get { return drill.DrillHoleClearance; }
            set { drill.DrillHoleClearance = value; }
        }

        public void Reset()
        {
            drill.Reset();
        }
    }
}
