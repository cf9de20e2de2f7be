/*
 * Stores hole angle inputs and writes them into a model list that is trimmed or zero-padded to a
 * caller-given hole count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class HoleData
    {
        public List<double> angleInputs = new List<double>();
        
        public HoleData()
        { 
            this.angleInputs = new List<double>();
        }

        /// <summary>
        /// Capacity only preallocates: every model angle is added even past holes, and InitModel
        /// does the trimming. A negative holes value throws ArgumentOutOfRangeException.
        /// </summary>
        public HoleData(Balancer.Model.HoleData model, int holes)
        {
            angleInputs.Capacity = holes;
            angleInputs.AddRange(model.angleInputs);
        }
        /// <summary>
        /// Leaves the list empty, so InitModel later writes holes zeros.
        /// </summary>
        public HoleData(int holes)
        {
            this.angleInputs.Capacity = holes;
        }

        /// <summary>
        /// Pads to holes with 0.0 in the same way as HeavyMetalHoleData.InitModel. Saved angles
        /// beyond holes are dropped.
        /// </summary>
        public void InitModel(Balancer.Model.HoleData model, int holes)
        {
            // With holes = 3, stored angles 10, 20, 30, 40 give 10, 20, 30 (Take cuts the fourth
            // and Max yields 0 padding), and a stored 10 alone gives 10, 0, 0.
            model.angleInputs.Clear();
            model.angleInputs.AddRange(
                Enumerable.Concat<double>
                    (angleInputs.Take(holes), Enumerable.Repeat(0.0, Math.Max(0, holes - angleInputs.Count)))
                );
        }

    }
}
