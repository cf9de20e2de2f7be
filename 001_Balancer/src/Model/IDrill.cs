namespace Balancer.Model
{
    /// <summary>
    /// Drill geometry in model units (metres, radians), as Drill, DebugDrill and DrillProxy hold it.
    /// </summary>
    public interface IDrill
    {
        double Diameter { get; set; }
        double IncludedTipAngle { get; set; }
        double BitDepthMaximum { get; set; }
        double OperatorDepthMaximum { get; set; }
        double DrillHoleClearance { get; set; }

        /// <summary>
        /// Returns every value to its default.
        /// </summary>
        void Reset();
    }
}
