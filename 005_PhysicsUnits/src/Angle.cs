namespace PhysicsUnits
{
    /// <summary>
    /// An angle; the model units are radians.
    /// </summary>
    public class Angle : PhysicsUnitsBase<AngleViewUnits>
    {
        public override AngleViewUnits ModelUnits
        {
            get { return AngleViewUnits.rads; }
        }

        /// <summary>
        /// The angle in radians.
        /// </summary>
        public override double ModelUnitsValue { get; set; }
    }
}
