namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring volume
	/// </summary>
	public enum VolumeUnit
	{
		/// <summary>
		/// These members carry no Description attribute, so no display symbol is given for them.
		/// </summary>
		CubicMeter,
		Liters,
		USGallons,
	}
}
