using System.ComponentModel;
namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring lengths
	/// </summary>
	public enum LengthUnit
	{
		/// <summary>
		/// Description holds the short symbol shown for each length unit.
		/// </summary>
		[Description("in")]
		Inch,
		[Description("ft")]
		Foot,
		[Description("mm")]
		Millimeter,
		[Description("m")]
		Meter
	}
}
