/*
 * Checks the shared libraries in three independent groups: number validation against type flags,
 * the retry helper that repeats an action on one exception type, and length conversion between
 * model units and inches.
 */
using System;
using System.IO;
using PhysicsUnits;
using Utilities;
using Xunit;

namespace Libraries.Tests
{
	public class NumberValidationTests
	{
		[Fact]
		public void IntegerFlagFailsAFraction()
		{
			Assert.True(NumberValidation.Validate(2.0, NumberType.Integer));
			Assert.False(NumberValidation.Validate(2.5, NumberType.Integer));
			// With no flags set, a fraction passes.
			Assert.True(NumberValidation.Validate(2.5, NumberType.None));
		}

		[Fact]
		public void SignFlagPassesOnlyItsSign()
		{
			Assert.True(NumberValidation.Validate(3, NumberType.None));
			Assert.True(NumberValidation.Validate(3, NumberType.Positive));
			Assert.False(NumberValidation.Validate(-3, NumberType.Positive));
		}

		[Fact]
		public void TextThatIsNoNumberIsRefused()
		{
			Assert.True(NumberValidation.Validate("4", NumberType.None));
			Assert.False(NumberValidation.Validate("x", NumberType.None));
		}
	}

	public class TryWaitTests
	{
		[Fact]
		public void ActionThatSucceedsRunsOnceWithNoFailedTries()
		{
			int runs = 0;
			// TryWait returns the numbers of the tries that failed, so a first-try success gives
			// an empty array.
			int[] fail = Threading.TryWait<IOException>(delegate { runs++; }, tries: 5, delayMillis: 0);
			Assert.Equal(1, runs);
			Assert.Empty(fail);
		}

		[Fact]
		public void RetriesOnTheExceptionAndReturnsTheFailedTries()
		{
			int runs = 0;
			// Runs 1 and 2 throw and run 3 succeeds, so the failed tries are 1 and 2.
			int[] fail = Threading.TryWait<IOException>(delegate { if (++runs < 3) throw new IOException(); }, tries: 5, delayMillis: 0);
			Assert.Equal(3, runs);
			Assert.Equal(new[] { 1, 2 }, fail);
		}

		[Fact]
		public void GivesUpAfterTheGivenTries()
		{
			int runs = 0;
			// Every try throws, yet the call still returns, with all three tries listed as failed.
			int[] fail = Threading.TryWait<IOException>(delegate { runs++; throw new IOException(); }, tries: 3, delayMillis: 0);
			Assert.Equal(3, runs);
			Assert.Equal(new[] { 1, 2, 3 }, fail);
		}

		[Fact]
		public void OtherExceptionsAreNotRetried()
		{
			int runs = 0;
			// Only IOException is caught, so this exception escapes after one run.
			Assert.Throws<InvalidOperationException>(() => Threading.TryWait<IOException>(delegate { runs++; throw new InvalidOperationException(); }, tries: 3, delayMillis: 0));
			Assert.Equal(1, runs);
		}
	}

	public class LengthTests
	{
		[Fact]
		public void ReadsAndWritesInInches()
		{
			// 0.0508 model units reads as 2 inches, so one inch is 0.0254 model units, and 10
			// inches is 0.254.
			var length = new Length(0.0508);
			Assert.Equal(2.0, length.GetValueInUnits(Length.Units.Inches), 12);

			length.SetValueInUnits(10, Length.Units.Inches);
			Assert.Equal(0.254, length.ModelUnitsValue, 12);
		}
	}
}
