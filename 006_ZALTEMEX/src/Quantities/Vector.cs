using System;

namespace Quantities
{
	/// <summary>
	/// A mathematical vector
	/// </summary>
	public struct Vector
	{
		/// <summary>
		/// The vector angle
		/// </summary>
		public readonly Double angle;
		/// <summary>
		/// The X component of the vector
		/// </summary>
		public double X { get { return magnitude * Math.Cos(angle); } }
		/// <summary>
		/// The magnitude of the vector
		/// </summary>
		public readonly Double magnitude;
		/// <summary>
		/// The Y component of the vector
		/// </summary>
		public double Y { get { return magnitude * Math.Sin(angle); } }

		/// <summary>
		/// Constructs a new vector
		/// </summary>
		/// <param name="magnitude"></param>
		/// <param name="angle"></param>
		public Vector(Double magnitude, Double angle)
		{
			// Magnitude and angle are stored exactly as given. The angle feeds Math.Cos and
			// Math.Sin directly, so X and Y read it as radians, and a negative magnitude is kept
			// as it is.
			this.magnitude = magnitude;
			this.angle = angle;
		}

		/// <summary>
		/// Performs scalar multiplication of the vector
		/// </summary>
		/// <param name="self"></param>
		/// <param name="factor"></param>
		/// <returns></returns>
		public static Vector operator *(Vector self, Double factor) { return new Vector(self.magnitude * factor, self.angle); }

		#region Equality
		/// <summary>
		/// Determines whether a vector has equal values to a different vector
		/// </summary>
		/// <param name="self"></param>
		/// <param name="other"></param>
		/// <returns></returns>
		public static bool operator ==(Vector self, Vector other)
		{
			// This compares raw doubles exactly. Angles 0 and 2π give the same X and Y but are not
			// equal here, and any NaN field makes the vector unequal even to itself.
			return self.magnitude == other.magnitude && self.angle == other.angle;
		}
		/// <summary>
		/// Determines whether a vector has different values to a different vector
		/// </summary>
		/// <param name="self"></param>
		/// <param name="other"></param>
		/// <returns></returns>
		public static bool operator !=(Vector self, Vector other)
		{
			// Kept as the exact negation of ==, so exactly one of the two operators is true for
			// any pair.
			return self.magnitude != other.magnitude || self.angle != other.angle;
		}
		/// <summary>
		/// Returns the hash code of this vector
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes the same two fields that == compares, so vectors that are equal under == get
			// the same hash code.
			int hash = 17;
			hash = hash * 23 + this.magnitude.GetHashCode();
			hash = hash * 23 + this.angle.GetHashCode();
			return hash;
		}
		/// <summary>
		/// Returns if the vector is equal to another object which may or may not be a vector
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj) { return obj != null && obj is Vector && this == (Vector)obj; }
		#endregion
	}
}
