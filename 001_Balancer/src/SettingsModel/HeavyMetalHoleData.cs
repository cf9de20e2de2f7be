/*
 * Stores heavy-metal hole angle and magnitude inputs. InitModel copies them into a model, padding
 * each list with zeros up to Balancer.Model.HeavyMetalHoleData.heavyMetalHoles entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class HeavyMetalHoleData
    {
        /// <summary>
        /// The int argument only sets capacity, so both lists start empty and InitModel later
        /// supplies all the zeros.
        /// </summary>
        public List<double> angleInputs = new List<double>(Balancer.Model.HeavyMetalHoleData.heavyMetalHoles);
        public List<double> magnitudeInputs = new List<double>(Balancer.Model.HeavyMetalHoleData.heavyMetalHoles);

        public HeavyMetalHoleData() : base(){}

        public HeavyMetalHoleData(Balancer.Model.HeavyMetalHoleData model)
        {
            // ToArray gives these lists their own storage, so later changes to the model's lists
            // do not show up here.
            this.angleInputs = new List<double>(model.angleInputs.ToArray());
            this.magnitudeInputs = new List<double>(model.magnitudeInputs.ToArray());
        }

        public void InitModel(Balancer.Model.HeavyMetalHoleData model)
        {
            // If n were 4 and two angles a1, a2 were stored, the model gets a1, a2, 0, 0. A list
            // longer than n gives Repeat a negative count, which throws
            // ArgumentOutOfRangeException after the model list has already been cleared.
            int n = Balancer.Model.HeavyMetalHoleData.heavyMetalHoles;
            model.angleInputs.Clear();
            model.angleInputs.AddRange(
                Enumerable.Concat<double>
                    (angleInputs, Enumerable.Repeat(0.0, n - angleInputs.Count))
                );
            model.magnitudeInputs.Clear();
            model.magnitudeInputs.AddRange(
                 Enumerable.Concat<double>(
                        magnitudeInputs, Enumerable.Repeat(0.0, n - magnitudeInputs.Count))
                );
        }
        
    }
}
