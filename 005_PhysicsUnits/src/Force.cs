namespace PhysicsUnits
{
    /// <summary>
    /// A force; the model units are newtons.
    /// </summary>
    public class Force : PhysicsUnitsBase<ForceViewUnits>
    {
        public override ForceViewUnits ModelUnits
        {
            get { return ForceViewUnits.newton; }
        }

        /// <summary>
        /// The force in newtons.
        /// </summary>
        public override double ModelUnitsValue { get; set; }
    }
}
