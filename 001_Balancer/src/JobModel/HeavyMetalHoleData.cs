using System.Collections.Generic;
using ZALTEMEX.Quantities;
using Balancer.Model;

namespace Balancer.JobModel {
	public class HeavyMetalHoleData {
		/// <summary>
		/// Capacity 1 only presizes; both lists start empty, and Reset empties them again.
		/// </summary>
		public List<double> angleInputs = new List<double>(1);		// "angle (rad) where 0 is 12 O 'clock"
		public List<double> magnitudeInputs = new List<double>(1);	// depth/size of hole of a certain depth (number of uncorrected sipb blips)

		public HeavyMetalHoleData() {
		}


		public void Reset() {
			angleInputs.Clear();
			magnitudeInputs.Clear();
		}
	}
}
