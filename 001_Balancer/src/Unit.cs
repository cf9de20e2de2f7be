namespace Balancer
{
    /// <summary>
    /// The kind of value a Unit holds.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// A plain number without a physical unit, such as a gauge needle extent.
        /// </summary>
        UnitlessLarge,
    }

    /// <summary>
    /// A value together with its unit type, as the gauges take the predicted-needle extents.
    /// </summary>
    public struct Unit
    {
        public Unit(double value, UnitType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        /// <summary>
        /// The number held.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// The kind of the number held.
        /// </summary>
        public UnitType UnitType { get; }
    }
}
