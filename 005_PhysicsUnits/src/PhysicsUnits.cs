/*
 * Defines an abstract base for values tied to an enum unit type, which it checks when the generic
 * type is first used, plus enums naming angle, force, length, moment, mass and time units.
 */
using System;
using System.Windows.Data;

namespace PhysicsUnits
{
    [ValueConversion(typeof(double), typeof(double))]
    public abstract class PhysicsUnitsBase<T> where T : struct
    {
        protected PhysicsUnitsBase()
        {
        }

        /// <summary>
        /// Runs once per closed T; a non-enum struct such as int makes first use throw
        /// TypeInitializationException wrapping this error.
        /// </summary>
        static PhysicsUnitsBase()
        {
            if (!typeof (T).IsEnum) throw new InvalidOperationException(typeof(T).Name + " is not a known Physics Unit type");
        }

        public const double EqualityTolerance = 5e-324;

        public abstract T ModelUnits { get; }
        public abstract double ModelUnitsValue { get; set; }
    }

    public enum AngleViewUnits
    {
        degrees,
        rads,
    }

    public enum ForceViewUnits
    {
        newton,
        lbf
    }

    public enum LengthViewUnits
    {
        inch,
        foot,
        mm,
        meter,
    }

    /// <summary>
    /// Pairs each MassViewUnits member with each LengthViewUnits member, giving sixteen
    /// combinations.
    /// </summary>
    public enum MomentViewUnits
    {
        kg_inch,
        kg_foot,
        kg_mm,
        kg_meter, 

        lbm_inch,
        lbm_foot,
        lbm_mm,
        lbm_meter,

        gram_inch,
        gram_foot,
        gram_mm,
        gram_meter,

        oz_inch,
        oz_foot,
        oz_mm,
        oz_meter,
    }

    public enum MassViewUnits
    {
        kg,
        lb,
        gram,
        oz
    }

    public enum TimeViewUnits
    {
        sec,
        minute,
        hour,
    }

}
