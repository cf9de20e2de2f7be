using System.ComponentModel;
namespace ZALTEMEX.Quantities
{
	/// <summary>
	/// Unit for measuring pressure
	/// </summary>
	public enum PressureUnit
	{
		/// <summary>
		/// Description holds the symbol shown for each pressure unit.
		/// </summary>
		[Description("Pa")]
		Pascal,
		[Description("bar")]
		Bar,
		[Description("psi")]
		PoundPerSquareInch
	}
}
