namespace PhysicsUnits
{
    /// <summary>
    /// A mass moment (unbalance); the model units are kilogram metres.
    /// </summary>
    public class Moment : PhysicsUnitsBase<MomentViewUnits>
    {
        public Moment()
        {
        }

        public Moment(double modelValue)
        {
            ModelUnitsValue = modelValue;
        }

        public override MomentViewUnits ModelUnits
        {
            get { return MomentViewUnits.kg_meter; }
        }

        /// <summary>
        /// The moment in kilogram metres.
        /// </summary>
        public override double ModelUnitsValue { get; set; }

        /// <summary>
        /// A new Moment holding the same value.
        /// </summary>
        public Moment Clone()
        {
            return new Moment(ModelUnitsValue);
        }
    }
}
