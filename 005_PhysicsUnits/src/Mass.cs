namespace PhysicsUnits
{
    /// <summary>
    /// A mass; the model units are kilograms.
    /// </summary>
    public class Mass : PhysicsUnitsBase<MassViewUnits>
    {
        public override MassViewUnits ModelUnits
        {
            get { return MassViewUnits.kg; }
        }

        /// <summary>
        /// The mass in kilograms.
        /// </summary>
        public override double ModelUnitsValue { get; set; }
    }
}
