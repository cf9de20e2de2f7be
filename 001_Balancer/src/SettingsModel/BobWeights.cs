/*
 * Holds the settings copy of the bob-weight masses, the overbalance percentage and a nested
 * engine, converted field by field to and from Model.BobWeights. A default instance has no engine,
 * and GetModel then supplies a newly constructed Model.Engine. The model constructor always builds
 * a settings Engine from the model's engine.
 */
namespace Balancer.SettingsModel
{
    public class BobWeights
    {
        public double rodTotalMass = 1.0;
        public double rodBigEndMass = .5;
        public double rodBearingMass = 1.0;
        public double pistonMass = 1.0;
        public double pistonPinMass = 1.0;
        public double pinLockMass = 1.0;
        public double pistonRingMass = 1.0;
        public double supportRailMass = 1.0;
        public double oilMass = 1.0;
        public double overbalancePercent = 0.0;
        /// <summary>
        /// Stays null until the model constructor sets it; GetModel handles the null case.
        /// </summary>
        public Engine engine = null;
        public BobWeights() { }

        public BobWeights(Model.BobWeights model)
        {
            rodTotalMass = model.rodTotalMass;
            rodBigEndMass = model.rodBigEndMass;
            rodBearingMass = model.rodBearingMass;
            pistonMass = model.pistonMass;
            pistonPinMass = model.pistonPinMass;
            pinLockMass = model.pinLockMass;
            pistonRingMass = model.pistonRingMass;
            supportRailMass = model.supportRailMass;
            oilMass = model.oilMass;
            overbalancePercent = model.overbalancePercent;
            // Engine's model constructor reads model.engine at once, so a model whose engine is
            // null throws NullReferenceException here.
            engine = new Engine(model.engine);
        }

        public Model.BobWeights GetModel()
        {
            Model.BobWeights model = new Model.BobWeights();
            model.rodTotalMass = rodTotalMass;
            model.rodBigEndMass = rodBigEndMass;
            model.rodBearingMass = rodBearingMass;
            model.pistonMass = pistonMass;
            model.pistonPinMass = pistonPinMass;
            model.pinLockMass = pinLockMass;
            model.pistonRingMass = pistonRingMass;
            model.supportRailMass = supportRailMass;
            model.oilMass = oilMass;
            model.overbalancePercent = overbalancePercent;
            model.engine = engine == null ? new Model.Engine() : engine.GetModel();
            return model;
        }
    }
}
