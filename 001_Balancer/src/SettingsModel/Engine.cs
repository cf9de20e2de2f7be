/*
 * Holds the engine balancing settings (reciprocating and rotating percentages, cylinders per bob
 * mass and an internal-balance flag) and copies all four to and from Model.Engine.
 */
namespace Balancer.SettingsModel
{
    public class Engine
    {
        public double reciprocatingPercent = 50.0;
        public double rotatingPercent = 100.0;
        public int cylindersPerBobMass = 2;
        public bool isBalanceInternal = true;
        public Engine() { }
        /// <summary>
        /// A null model throws NullReferenceException on the first read; BobWeights passes
        /// model.engine here without a check.
        /// </summary>
        public Engine(Model.Engine model)
        {
            reciprocatingPercent = model.reciprocatingPercent;
            rotatingPercent = model.rotatingPercent;
            cylindersPerBobMass = model.cylindersPerBobMass;
            isBalanceInternal = model.isBalanceInternal;
        }

        public Model.Engine GetModel()
        {
            Model.Engine model = new Model.Engine();
            model.reciprocatingPercent = reciprocatingPercent;
            model.rotatingPercent = rotatingPercent;
            model.cylindersPerBobMass = cylindersPerBobMass;
            model.isBalanceInternal = isBalanceInternal;
            return model;
        }
    }
}
