/*
 * Settings copy of the machine model that carries only the maximum part radius. The model
 * constructor copies it in, and GetModel copies it back out into a new model object.
 */
using Balancer.JobModel;

namespace Balancer.JobSettingsModel {
    public class Machine {
        public const string OperatorNameDefault = null;
        public const double MaxPartRadiusDefault = 6;

        public double maxPartRadius = MaxPartRadiusDefault;

        public Machine() {
        }

        public Machine(Balancer.JobModel.Machine model) {
            maxPartRadius = model.maxPartRadius;
        }

        public Balancer.JobModel.Machine GetModel() {
            var machine = new Balancer.JobModel.Machine();
            machine.maxPartRadius = maxPartRadius;
            return machine;
        }
    }
}
