using System;

namespace Balancer
{
    /// <summary>
    /// A plane vector held as cartesian X and Y. Magnitude and Angle (radians, from Math.Atan2, so
    /// in -π..π) are derived, and setting one of them keeps the other.
    /// </summary>
    public class Vector2D
    {
        private double _x;
        private double _y;

        public Vector2D() : this(0.0, 0.0)
        {
        }

        public Vector2D(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public Vector2D(Vector2D v) : this(v.X, v.Y)
        {
        }

        /// <summary>
        /// A new zero vector on every read, so it cannot be changed through this member.
        /// </summary>
        public static Vector2D origin
        {
            get { return new Vector2D(); }
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Length of the vector; setting it keeps the angle.
        /// </summary>
        public double Magnitude
        {
            get { return Math.Sqrt(_x * _x + _y * _y); }
            set { SetPolarValue(value, Angle); }
        }

        /// <summary>
        /// Angle in radians; setting it keeps the magnitude.
        /// </summary>
        public double Angle
        {
            get { return Math.Atan2(_y, _x); }
            set { SetPolarValue(Magnitude, value); }
        }

        public double AngleDegrees
        {
            get { return Angle * 180.0 / Math.PI; }
        }

        /// <summary>
        /// Sets the vector from a magnitude and an angle in radians.
        /// </summary>
        public void SetPolarValue(double magnitude, double angle)
        {
            _x = magnitude * Math.Cos(angle);
            _y = magnitude * Math.Sin(angle);
        }

        public string ToStringPolarDegrees()
        {
            return string.Format("{0} @ {1} deg", Magnitude, AngleDegrees);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", _x, _y);
        }

        public Vector2D Clone()
        {
            return new Vector2D(this);
        }

        public static double Distance(Vector2D v1, Vector2D v2)
        {
            return (v1 - v2).Magnitude;
        }

        public static Vector2D operator +(Vector2D v1, Vector2D v2)
        {
            return new Vector2D(v1.X + v2.X, v1.Y + v2.Y);
        }

        public static Vector2D operator -(Vector2D v1, Vector2D v2)
        {
            return new Vector2D(v1.X - v2.X, v1.Y - v2.Y);
        }

        public static Vector2D operator *(Vector2D v1, double s2)
        {
            return new Vector2D(v1.X * s2, v1.Y * s2);
        }

        public static Vector2D operator /(Vector2D v1, double s2)
        {
            return new Vector2D(v1.X / s2, v1.Y / s2);
        }

        /// <summary>
        /// Equal when both components are equal; two nulls are equal.
        /// </summary>
        public static bool operator ==(Vector2D v1, Vector2D v2)
        {
            if (ReferenceEquals(v1, v2)) return true;
            if (ReferenceEquals(v1, null) || ReferenceEquals(v2, null)) return false;
            return v1.X == v2.X && v1.Y == v2.Y;
        }

        public static bool operator !=(Vector2D v1, Vector2D v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Ordering compares magnitudes only.
        /// </summary>
        public static bool operator >=(Vector2D v1, Vector2D v2)
        {
            return v1.Magnitude >= v2.Magnitude;
        }

        public static bool operator <=(Vector2D v1, Vector2D v2)
        {
            return v1.Magnitude <= v2.Magnitude;
        }

        public override bool Equals(object obj)
        {
            return this == obj as Vector2D;
        }

        public override int GetHashCode()
        {
            return _x.GetHashCode() ^ _y.GetHashCode();
        }
    }
}
