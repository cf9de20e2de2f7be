using System;

namespace PhysicsUnits
{
    /// <summary>
    /// A length; the model units are metres.
    /// </summary>
    public class Length : PhysicsUnitsBase<LengthViewUnits>
    {
        private const double MmPerInch = 25.4;
        private const double MmPerMeter = 1000;

        /// <summary>
        /// Units a length can be read and written in besides its model units.
        /// </summary>
        public enum Units
        {
            Inches,
        }

        public Length()
        {
        }

        public Length(double modelValue)
        {
            ModelUnitsValue = modelValue;
        }

        public override LengthViewUnits ModelUnits
        {
            get { return LengthViewUnits.meter; }
        }

        /// <summary>
        /// The length in metres.
        /// </summary>
        public override double ModelUnitsValue { get; set; }

        /// <summary>
        /// A new Length holding the same value.
        /// </summary>
        public Length Clone()
        {
            return new Length(ModelUnitsValue);
        }

        /// <summary>
        /// The length converted to the given units.
        /// </summary>
        public double GetValueInUnits(Units units)
        {
            switch (units)
            {
                case Units.Inches: return ModelUnitsValue * MmPerMeter / MmPerInch;
            }
            throw new ArgumentException("Invalid Length Conversion (TO) unit");
        }

        /// <summary>
        /// Sets the length from a value in the given units.
        /// </summary>
        public void SetValueInUnits(double value, Units units)
        {
            switch (units)
            {
                case Units.Inches: ModelUnitsValue = value * MmPerInch / MmPerMeter; return;
            }
            throw new ArgumentException("Invalid Length Conversion (FROM) unit");
        }

        /// <summary>
        /// The value in metres with its symbol, as log messages print it.
        /// </summary>
        public override string ToString()
        {
            return ModelUnitsValue + " m";
        }
    }
}
