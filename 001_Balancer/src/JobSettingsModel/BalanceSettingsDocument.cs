/*
 * Copies balance settings between these plain field-holding classes and their Balancer.Model
 * counterparts in both directions. Engine copies its four values into a new model from GetModel.
 * The two hole classes instead refill a model's existing angle and magnitude lists through
 * InitModel, padding them with zeros to a minimum length. HoleData also cuts its list to the hole
 * count it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balancer;

namespace Balancer.JobSettingsModel {

    #region Engine

    public class Engine {
        public double reciprocatingPercent = 50;
        public double rotatingPercent = 100;
        public int cylindersPerBobMass = 2;
        public bool isBalanceInternal = true;

        public Engine() { }

        public Engine(Balancer.Model.Engine model) {
            reciprocatingPercent = model.reciprocatingPercent;
            rotatingPercent = model.rotatingPercent;
            cylindersPerBobMass = model.cylindersPerBobMass;
            isBalanceInternal = model.isBalanceInternal;
        }

        /// <summary>
        /// Returns a new model on each call, and all four fields are value types, so later edits to
        /// these settings don't change a model already returned.
        /// </summary>
        public Balancer.Model.Engine GetModel() {
            var m = new Balancer.Model.Engine();
            m.reciprocatingPercent = reciprocatingPercent;
            m.rotatingPercent = rotatingPercent;
            m.cylindersPerBobMass = cylindersPerBobMass;
            m.isBalanceInternal = isBalanceInternal;
            return m;
        }
    }
    #endregion
    #region HeavyMetalHoleData

    public class HeavyMetalHoleData {
        public List<double> angleInputs = new List<double>(1);
        public List<double> magnitudeInputs = new List<double>(1);

        public HeavyMetalHoleData() { }

        public HeavyMetalHoleData(Balancer.Model.HeavyMetalHoleData model) {
            // Copies the model's lists into new lists, so these settings and the model don't share
            // list instances.
            angleInputs = new List<double>(model.angleInputs);
            magnitudeInputs = new List<double>(model.magnitudeInputs);
        }

        public void InitModel(Balancer.Model.HeavyMetalHoleData model) {
            const int minNumberOfHoles = 1;

            model.angleInputs.Clear();
            // Pads each list separately to at least one entry. An empty list becomes a single 0.0,
            // and longer lists are kept whole, so the two lists can end up with different lengths.
            model.angleInputs.AddRange(angleInputs.Concat(Enumerable.Repeat(0.0, Math.Max(0, minNumberOfHoles - angleInputs.Count))));
            model.magnitudeInputs.Clear();
            model.magnitudeInputs.AddRange(magnitudeInputs.Concat(Enumerable.Repeat(0.0, Math.Max(0, minNumberOfHoles - magnitudeInputs.Count))));
        }
    }
    #endregion
    #region HoleData

    public class HoleData {
        public List<double> angleInputs = new List<double>();

        public HoleData() {
            angleInputs = new List<double>();
        }

        public HoleData(Balancer.Model.HoleData model, int holes) {
            // Capacity only reserves room. The list holds exactly the model's angles, which can be
            // more or fewer than holes.
            angleInputs.Capacity = holes;
            angleInputs.AddRange(model.angleInputs);
        }

        public HoleData(int holes) {
            angleInputs.Capacity = holes;
        }

        public void InitModel(Balancer.Model.HoleData model, int holes) {
            model.angleInputs.Clear();
            // Pads with zeros to exactly holes entries. Example: 2 saved angles with holes = 5
            // gives the two angles plus three zeros. Saved angles beyond holes are dropped.
            model.angleInputs.AddRange(angleInputs.Take(holes).Concat(Enumerable.Repeat(0.0, Math.Max(0, holes - angleInputs.Count))));
        }
    }
    #endregion
}
