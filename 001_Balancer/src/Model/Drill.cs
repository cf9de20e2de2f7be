/*
 * Implements IDrill as a plain holder of five drill values, each a field behind a property with no
 * checks. The constructor calls Reset, so a new instance starts with the same values that
 * DebugDrill.Reset writes.
 */
namespace Balancer.Model
{
    public class Drill : IDrill
    {
        double diameter;
        public double Diameter
        {
            get
            {
                return diameter;
            }
            set
            {
                diameter = value;
            }
        }

        double includedTipAngle;
        public double IncludedTipAngle
        {
            get
            {
                return includedTipAngle;
            }
            set
            {
                includedTipAngle = value;
            }
        }

        double bitMaxDepth;
        public double BitDepthMaximum
        {
            get
            {
                return bitMaxDepth;
            }
            set
            {
                bitMaxDepth = value;
            }
        }

        double operatorMaxDepth;
        public double OperatorDepthMaximum
        {
            get
            {
                return operatorMaxDepth;
            }
            set
            {
                operatorMaxDepth = value;
            }
        }

        double drillHoleClearance;
        public double DrillHoleClearance
        {
            get
            {
                return drillHoleClearance;
            }
            set
            {
                drillHoleClearance = value;
            }
        }
        public Drill()
        {
            // Without this call every property would start at 0.0, the default for a double field.
            Reset();
        }

        /// <summary>
        /// Goes through the setters rather than the fields, so any logic later added to a setter
        /// also runs on reset.
        /// </summary>
        public void Reset()
        {
            this.Diameter = 0.0254;
            this.IncludedTipAngle = 2.0594885173533086;
            // Bit and operator depth maximums start equal; Slug uses this same value for both of
            // its depth defaults.
            this.BitDepthMaximum = 0.038099999999999995;
            this.OperatorDepthMaximum = 0.038099999999999995;
            this.DrillHoleClearance = 0.00127;
        }
    }
}
