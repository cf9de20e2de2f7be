using System.ComponentModel;

namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring angles
	/// </summary>
	public enum AngleUnit
	{
		/// <summary>
		/// Description holds the display symbol for each unit.
		/// </summary>
		[Description("°")]
		Degree,
		[Description("rad")]
		Radian
	}
}
