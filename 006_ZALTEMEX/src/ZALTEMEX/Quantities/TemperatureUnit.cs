namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring temperature
	/// </summary>
	public enum TemperatureUnit
	{
		/// <summary>
		/// These members carry no Description attribute, so no display symbol is given for them.
		/// </summary>
		K,
		Celsius,
		Fahrenheit
	}
}
