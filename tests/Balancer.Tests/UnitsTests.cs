/*
 * Checks UnitsVector2D arithmetic and magnitude comparison, and ViewUnits conversions between
 * model and view units for length, mass, moment and angle against known factors.
 */
using System;
using Balancer.ViewModel;
using Xunit;
using ZALTEMEX.Quantities;

namespace Balancer.Tests
{
	public class UnitsVector2DTests
	{
		[Fact]
		public void ScalingAndNegationKeepTheUnitType()
		{
			var v = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 3, 4);

			// 2 * (3, 4) is (6, 8); divided by 4 it is (1.5, 2); negated it is (-1.5, -2).
			UnitsVector2D r = -(2 * v / 4);

			Assert.Equal(UnitsVector2D.VectorType.Moment, r.UnitsType);
			Assert.Equal(-1.5, r.X, 12);
			Assert.Equal(-2, r.Y, 12);
		}

		[Fact]
		public void MaxAndMinCompareMagnitudes()
		{
			var a = new UnitsVector2D(UnitsVector2D.VectorType.Force, 3, 4);
			var b = new UnitsVector2D(UnitsVector2D.VectorType.Force, 0, -6);

			// |a| is 5 and |b| is 6, so Max returns b and Min returns a, the same instances rather
			// than copies.
			Assert.Same(b, UnitsVector2D.Max(a, b));
			Assert.Same(a, a.Min(b));
		}
	}

	public class ViewUnitsTests
	{
		[Fact]
		public void LengthAndMassConvertBothWays()
		{
			Assert.Equal(1, ViewUnits.ToView(0.0254, LengthUnit.Inch), 12);
			Assert.Equal(0.3048, ViewUnits.ToModel(1, LengthUnit.Foot), 12);
			Assert.Equal(35.27396, ViewUnits.ToView(1, MassUnit.Ounce), 4);
			Assert.Equal(0.5, ViewUnits.ToModel(ViewUnits.ToView(0.5, MassUnit.Pound), MassUnit.Pound), 12);
		}

		[Fact]
		public void MomentConvertsMassAndLength()
		{
			var gramInch = new MomentUnitPair(MassUnit.Gram, LengthUnit.Inch);

			// 1 kg·m is 1000 g times 1 / 0.0254 in, about 39370.08 g-in.
			Assert.Equal(1000 / 0.0254, ViewUnits.ToView(1, gramInch), 6);
			Assert.Equal("g-in", ViewUnits.GetSymbol(gramInch));
		}

		[Fact]
		public void NegativeAnglesShowWithinAFullTurn()
		{
			Assert.Equal(270, ViewUnits.ToView(-Math.PI / 2, AngleUnit.Degree), 9);
			// -π/2 shows as 270 degrees, and 270 converts back to 3π/2, not to the original -π/2.
			Assert.Equal(3 * Math.PI / 2, ViewUnits.ToModel(270, AngleUnit.Degree), 12);
		}

		[Fact]
		public void UnknownUnitIsRefused()
		{
			Assert.Throws<ArgumentException>(() => ViewUnits.ToModel(1, (LengthUnit)99));
		}
	}
}
