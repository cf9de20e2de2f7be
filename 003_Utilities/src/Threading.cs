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

			if (!locks.TryGetValue(name, out result))
			{
				result = new object();
				locks[name] = result;
			}

			return result;
		}

		/// <summary>
		/// An iterator: nothing runs until enumerated. Only T is retried; after maxTries failures
		/// it ends silently.
		/// </summary>
		public static IEnumerable<int> TryWait<T>(Action action, int maxTries = 5, int sleepTime = 1000) where T : Exception
		{
			while (maxTries-- > 0)
			{
				try
				{
					action();
					yield break;
				}
				catch (T)
				{
					Thread.Sleep(sleepTime);
				}
			}
		}
	}
}
