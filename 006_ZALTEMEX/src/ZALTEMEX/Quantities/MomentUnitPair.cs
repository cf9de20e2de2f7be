namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// A pair of units meant for defining mass over distance or force
	/// </summary>
	public struct MomentUnitPair
	{
		/// <summary>
		/// unit in which mass is measured
		/// </summary>
		public MassUnit massUnit;
		/// <summary>
		/// unit in which distance is measured
		/// </summary>
		public LengthUnit lengthUnit;

		/// <summary>
		/// Creates a new moment unit
		/// </summary>
		/// <param name="mass">unit in which mass is measured</param>
		/// <param name="length">unit in which distance is measured</param>
		public MomentUnitPair(MassUnit mass, LengthUnit length)
		{
			// The two units are stored independently. Nothing here checks that they fit together,
			// and the default value pairs the first member of each enum.
			this.massUnit = mass;
			this.lengthUnit = length;
		}
	}
}
