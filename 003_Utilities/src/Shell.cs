/*
 * Runs an action with the process-wide current directory switched, then restores the previous
 * directory even if the action throws.
 */
using System;

namespace Utilities
{
	public static class Shell
	{
		public static void UsingDirectory(string directory, Action action)
		{
			var oldDirectory = Environment.CurrentDirectory;

			Environment.CurrentDirectory = directory;

			try
			{
				action();
			}
			finally
			{
				Environment.CurrentDirectory = oldDirectory;
			}
		}
	}
}
