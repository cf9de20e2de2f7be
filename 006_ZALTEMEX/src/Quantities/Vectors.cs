namespace Quantities
{
	/// <summary>
	/// Utility methods for working with vectors
	/// </summary>
	public static class Vectors
	{
		/// <summary>
		/// Updates a reference to a vector with a new magnitude copying the angle from the vector
		/// Updates afected instances
		/// </summary>
		/// <param name="self"></param>
		/// <param name="magnitude"></param>
		public static void SetMagnitude(ref Vector self, double magnitude) { self = new Vector(magnitude, self.angle); }
		/// <summary>
		/// Updates a reference to a vector with a new angle copying the magnitude from the vector
		/// Updates afected instances
		/// </summary>
		/// <param name="self"></param>
		/// <param name="angle"></param>
		public static void SetAngle(ref Vector self, double angle) { self = new Vector(self.magnitude, angle); }
	}
}
