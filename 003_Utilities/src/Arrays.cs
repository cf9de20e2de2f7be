/*
 * Builds same-length new arrays, passing each element through a callback, or copying it unchanged
 * when no callback is given.
 */
using System;

namespace Utilities
{
	public static class Arrays
	{
		private static T Identity<T>(T value) => value;

		public static T[] Clone<T>(T[] self)
		{
			return Clone(self, Identity);
		}

		public static T[] Clone<T>(T[] self, Func<T, T> callback)
		{
			if (self == null)
				return null;

			var result = new T[self.Length];

			for (var i = 0; i < self.Length; ++i)
				result[i] = callback(self[i]);

			return result;
		}

		public static T[][] Clone<T>(T[][] self)
		{
			// Each row is cloned as well, and null rows stay null.
			return Clone(self, Clone<T>);
		}
	}
}
