using System.Windows.Input;

namespace Utilities
{
	public enum NumberType
	{
		None = 0,
		Integer = 1,
		/// <summary>
		/// Positive and Negative also carry the Integer bit, so with them set a fraction fails.
		/// </summary>
		Positive = 2 + 1,
		Negative = 4 + 1,
		Zero = 8 + 0
	}

	public static class NumberValidation
	{
		public static TextCompositionEventHandler TextValidator(NumberType type)
		{
			// WPF stops passing on a handled text composition, so a true result keeps the typed
			// text out of the control.
			return (sender, e) => e.Handled = !Validate(e.Text, type);
		}

		public static bool Validate(string s, NumberType type)
		{
			double number;

			// Text that does not parse as a double returns false.
			if (!double.TryParse(s, out number))
				return false;

			return Validate(number, type);
		}

		public static bool Validate(double number, NumberType type)
		{
			// Integer?
			if ((type & NumberType.Integer) != 0)
				if (number % 1 != 0)
					return false;

			// Sign?
			if (!TestSign(number, type))
				return false;

			return true;
		}

		/// <summary>
		/// An int has no fractional part, so only the sign is checked.
		/// </summary>
		public static bool Validate(int number, NumberType type)
		{
			// Sign?
			if (!TestSign(number, type))
				return false;

			return true;
		}

		private static bool TestSign(double number, NumberType type)
		{
			// Cannot be negative and zero just equals zero, so only need to check
			// for negative, positive or zero.
			if ((type & (NumberType.Negative | NumberType.Positive | NumberType.Zero) & ~NumberType.Integer) == NumberType.None)
				return true;

			return TestPositive(number, type) || TestNegative(number, type) || TestZero(number, type);
		}

		private static bool TestNegative(double number, NumberType type)
		{
			return (type & NumberType.Negative) == NumberType.Negative &&
				number < 0;
		}

		private static bool TestPositive(double number, NumberType type)
		{
			return (type & NumberType.Positive) == NumberType.Positive &&
				number > 0;
		}

		private static bool TestZero(double number, NumberType type)
		{
			return (type & NumberType.Zero) != 0 &&
				number == 0;
		}
	}
}
