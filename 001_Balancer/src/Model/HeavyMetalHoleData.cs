using System.Collections.Generic;

namespace Balancer.Model
{
    public class HeavyMetalHoleData
    {
        /// <summary>
        /// Number of heavy-metal holes a plane holds data for.
        /// </summary>
        public const int heavyMetalHoles = 1;
        public List<double> angleInputs = new List<double>(1);
        public List<double> magnitudeInputs = new List<double>(1);

        public HeavyMetalHoleData() { }

        /// <summary>
        /// Empties both lists together; their capacity is kept.
        /// </summary>
        public void Reset()
        {
            angleInputs.Clear();
            magnitudeInputs.Clear();
        }
    }
}
