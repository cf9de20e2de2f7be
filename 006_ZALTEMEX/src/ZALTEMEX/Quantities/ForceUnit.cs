using System.ComponentModel;

namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring force
	/// </summary>
	public enum ForceUnit
	{
		/// <summary>
		/// Description holds the symbol shown for each force unit.
		/// </summary>
		[Description("N")]
		Newton,
		[Description("lb")]
		Pound
	}
}
