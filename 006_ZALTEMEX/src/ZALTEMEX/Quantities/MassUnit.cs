using System.ComponentModel;

namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring mass
	/// </summary>
	public enum MassUnit
	{
		/// <summary>
		/// Description holds the symbol shown for each mass unit. The pound symbol is the same as
		/// in ForceUnit.
		/// </summary>
		[Description("kg")]
		Kilogram,
		[Description("lb")]
		Pound,
		[Description("g")]
		Gram,
		[Description("oz")]
		Ounce,
		[Description("mg")]
		Milligram
	}
}
