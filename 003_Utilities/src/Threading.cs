using System;
using System.Collections.Generic;
using System.Threading;

namespace Utilities
{
	public static class Threading
	{
		private static Dictionary<string, object> locks = new Dictionary<string, object>();

		/// <summary>
		/// The same name always returns the same object.
		/// </summary>
		public static object GetLockObject(string name)
		{
			object result;

			lock (locks)
			{
				if (!locks.TryGetValue(name, out result))
				{
					result = new object();
					locks[name] = result;
				}
			}

			return result;
		}

		/// <summary>
		/// Runs the action, retrying it only on T, at most tries times with delayMillis between
		/// them. Returns the numbers (from 1) of the tries that failed; empty when the first succeeds.
		/// </summary>
		public static int[] TryWait<T>(Action action, int tries = 5, int delayMillis = 1000) where T : Exception
		{
			List<int> failed = new List<int>();
			for (int attempt = 1; attempt <= tries; attempt++)
			{
				try
				{
					action();
					break;
				}
				catch (T)
				{
					failed.Add(attempt);
					Thread.Sleep(delayMillis);
				}
			}
			return failed.ToArray();
		}
	}
}
