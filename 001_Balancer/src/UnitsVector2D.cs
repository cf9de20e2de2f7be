/*
 * Extends Vector2D with a tag naming the quantity it holds (length, mass, force or moment). Each
 * arithmetic operator returns a new vector carrying that tag. Addition, subtraction, Max and Min
 * require both operands to share a tag, and otherwise log a fatal error and throw
 * ArgumentException. Scaling, division, negation and the component-wise helpers carry the single
 * operand's tag through. MassUnit and MomentUnit hand the vector's magnitude to the scalar
 * quantity types.
 */
using Quantities;
using System;
using System.Linq;
using NLog;
using PhysicsUnits;
using Balancer.Legacy;

namespace Balancer
{
	public class UnitsVector2D:Vector2D
    {
        static Logger logger = LogManager.GetCurrentClassLogger();
        public enum VectorType { Length, Mass, Force, Moment }

        /// <summary>
        /// This field can be changed through UnitsType, so an instance can be retagged without
        /// touching its components.
        /// </summary>
        private VectorType _unitsType;

        /// <summary>
        /// Zero vector of the given kind.
        /// </summary>
        public UnitsVector2D(VectorType t):this(t, 0, 0)
        {

        }

        public UnitsVector2D(VectorType t, double x, double y)
        {
            _unitsType = t;
            base.X = x;
            base.Y = y;
        }

        /// <summary>
        /// Copies only the components; the tag comes from t.
        /// </summary>
        public UnitsVector2D(VectorType t, Vector2D v1) : this(t, v1.X, v1.Y)
        {
        }

        public UnitsVector2D(VectorType t, Vector v1):this(t, v1.X, v1.Y)
        {
        }
       


        /// <summary>
        /// The copy keeps the source's tag and is a separate object with equal components.
        /// </summary>
        public UnitsVector2D(UnitsVector2D v1):this(v1._unitsType, v1.X, v1.Y)
        {
        }

        public VectorType UnitsType
        {
            get
            {
                return _unitsType;
            }
            set
            {
                _unitsType = value;
            }
        }

        public Mass MassUnit
        {
            get
            {
                if (this.UnitsType != VectorType.Mass)
                {
                }
                Mass _massVector = new Mass();
                // The direction is dropped; only the length of the vector, in model units, goes
                // into the new Mass.
                _massVector.ModelUnitsValue = this.Magnitude;
                return _massVector;
            }
        }

        public Moment MomentUnit
        {
            get
            {
                if (this.UnitsType != VectorType.Moment)
                {
                }
                Moment _momentVector = new Moment();
                _momentVector.ModelUnitsValue = this.Magnitude;
                return _momentVector;
            }
        }

        public static UnitsVector2D operator +(UnitsVector2D v1, UnitsVector2D v2)
        {
            // The mismatch branch throws inside its own try only so the catch can log it as fatal
            // with the exception; the catch then rethrows the same exception to the caller.
            if (v1.UnitsType != v2.UnitsType)
            {
                try
                {
                    throw new ArgumentException("UnitsVector2D Mismatched UnitTypes operation");
                }
                catch (ArgumentException e)
                {
                    logger.Fatal(e, "UnitsVector2D Mismatched UnitTypes operation");
                    throw;
                }
            }
            return new UnitsVector2D(v1.UnitsType, v1.X + v2.X, v1.Y + v2.Y);
        }

        public static UnitsVector2D operator -(UnitsVector2D v1, UnitsVector2D v2)
        {
            // Mismatched tags fail the same way as in addition.
            if (v1.UnitsType != v2.UnitsType)
            {
                try
                {
                    throw new ArgumentException("UnitsVector2D Mismatched UnitTypes operation");
                }
                catch (ArgumentException e)
                {
                    logger.Fatal(e, "UnitsVector2D Mismatched UnitTypes operation");
                    throw;
                }
            }
            return new UnitsVector2D(v1.UnitsType, v1.X - v2.X, v1.Y - v2.Y);
        }

        public static UnitsVector2D operator *(UnitsVector2D v1, double s2)
        {
            // Scaling checks no tags; multiplying by -1 flips the direction and keeps the kind.
            return new UnitsVector2D(v1.UnitsType, v1.X * s2, v1.Y * s2);
        }
        public static UnitsVector2D operator *(double s1, UnitsVector2D v2)
        {
            // Delegates to the vector-first form, so 2 * v and v * 2 are equal.
            return v2 * s1;
        }

        public static UnitsVector2D operator /(UnitsVector2D v1, double s2)
        {
            // Dividing by zero follows IEEE doubles and gives infinite or NaN components rather
            // than an exception.
            return new UnitsVector2D(v1.UnitsType, v1.X / s2, v1.Y / s2);
        }

        public static UnitsVector2D operator -(UnitsVector2D v1)
        {
            return new UnitsVector2D(v1.UnitsType, -v1.X, -v1.Y);
        }

        public static UnitsVector2D operator +(UnitsVector2D v1)
        {
            return new UnitsVector2D(v1.UnitsType, v1.X, v1.Y);
        }

        /// <summary>
        /// max function in same way as math.max for single doubles
        /// </summary>
        /// <param name="v1">v1 vector</param>
        /// <param name="v2">v2 vector</param>
        /// <returns>maximum vec(v1,v2)</returns>
        public static UnitsVector2D Max(UnitsVector2D v1, UnitsVector2D v2)
        {
            // convert to UnitsVector2D in general case (we should only have the Unit type of UnitVector2D) but....
            if (v1.UnitsType != v2.UnitsType)
            {
                try
                {
                    throw new ArgumentException("UnitsVector2D Mismatched UnitTypes operation");
                }
                catch (ArgumentException e)
                {
                    logger.Fatal(e, "UnitsVector2D Mismatched UnitTypes operation");
                    throw;
                }
            }
            // The ordering comes from Vector2D's >= operator. On a tie v1 wins, and the operand
            // itself is returned, not a copy.
            return (Vector2D)v1 >= (Vector2D)v2?
                v1 :
                v2;
        }

        public UnitsVector2D Max(UnitsVector2D other)
        {
            // Instance form with this as v1, so ties favor this.
            return Max(this, other);
        }

        /// <summary>
        /// min function in same way as Math.Min(double.double) 
        /// </summary>
        /// <param name="v1">v1 vector</param>
        /// <param name="v2">v1 vector</param>
        /// <returns>minimum vec(v1,v2)</returns>
        public static UnitsVector2D Min(UnitsVector2D v1, UnitsVector2D v2)
        {
            // convert to UnitsVector2D in general case (we should only have the Unit type of UnitVector2D) but....
            if (v1.UnitsType != v2.UnitsType)
            {
                try
                {
                    throw new ArgumentException("UnitsVector2D Mismatched UnitTypes operation");
                }
                catch (ArgumentException e)
                {
                    logger.Fatal(e, "UnitsVector2D Mismatched UnitTypes operation");
                    throw;
                }
            }
            // As in Max, a tie returns v1 itself.
            return (Vector2D)v1 <= (Vector2D)v2?
                v1 :
                v2;
        }

        public UnitsVector2D Min(UnitsVector2D other)
        {
            return Min(this, other);
        }


        public static UnitsVector2D PowComponents(UnitsVector2D v1, double power)
        {
            // Raises each component separately, so (2, 3) with power 2 gives (4, 9); a negative
            // component with a fractional power gives NaN.
            return new UnitsVector2D(v1.UnitsType, Math.Pow(v1.X, power), Math.Pow(v1.Y, power));
        }

        public static UnitsVector2D SqrtComponents(UnitsVector2D v1)
        {
            // A negative component gives NaN for that component.
            return new UnitsVector2D(v1.UnitsType, Math.Sqrt(v1.X), Math.Sqrt(v1.Y));
        }

        public static UnitsVector2D SqrComponents(UnitsVector2D v1)
        {
            // Signs are lost, so (-3, 2) becomes (9, 4).
            return new UnitsVector2D(v1.UnitsType, v1.X * v1.X, v1.Y * v1.Y);
        }
    }
}
