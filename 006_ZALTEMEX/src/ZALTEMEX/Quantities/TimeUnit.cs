namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring time
	/// </summary>
	public enum TimeUnit
	{
		/// <summary>
		/// These members carry no Description attribute, so no display symbol is given for them.
		/// </summary>
		Seconds,
		Minutes,
		Hours
	}
}
