/*
 * Rewrites a file without the lines whose zero-based index the Range contains.
 */
using System;
using System.IO;
using System.Linq;

namespace Utilities
{
	public static class ReportUtil
	{
		public static void DeleteLines(string fileName, int start, int end)
		{
			var lines = File.ReadLines(fileName).ToList();

			// A negative end counts back from the line count: -1 with 10 lines gives 9.
			if (end < 0)
				end += lines.Count;

			var range = new Range(start, end);
			var counter = 0;

			File.WriteAllLines(fileName, lines.Where(line => !range.Contains(counter++)).ToList());
		}
	}
}
