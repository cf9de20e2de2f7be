/*
 * Numeric range enumerated lazily from start in step increments, stopping before end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utilities
{
	public struct Range : IEnumerable<double>
	{
		public readonly double start, end, step;

		public Range(double start, double end, double step = 1)
		{
			this.start = start;
			this.end = end;
			this.step = step;
		}

		public bool Contains(double d)
		{
			// Both bounds are exclusive: for start 0, end 5, step 1, Contains(2) is true but
			// Contains(0) and Contains(5) are false.
			return (start < d) && (d < end) && (((d - start) % step) < Double.Epsilon);
		}

		public IEnumerator<double> GetEnumerator()
		{
			for (double d = start; d < end; d += step)
				yield return d;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
