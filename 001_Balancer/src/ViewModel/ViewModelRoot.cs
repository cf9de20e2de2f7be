/*
 * Builds the whole view-model tree from one model root. Each child wraps its matching model part.
 */
using System.Text;

namespace Balancer.ViewModel
{
    public class ViewModelRoot
    {
        public Planes planes;
        public Rotor rotor;
        public Measurement measurement;
        public Job job;
        public Part part;
        public Sensors sensors;
        public Encoder encoder;
        public History history;
        public Units units = new Units();
        public KeyboardOptions keyboardOptions = new KeyboardOptions();

        public ViewModelRoot(Model.ModelRoot model)
        {
            this.job = new Job(model);
            this.part = new Part(model);
            this.planes = new Planes(model.planes);
            this.rotor = new Rotor(model.rotor);
            this.encoder = new Encoder(model.encoder);
            this.measurement = new Measurement(model.measurement);
            this.history = new History(model.history);
            // Sensors is built last because it subscribes to the measurement field. Built earlier,
            // it would receive null and fail on that subscription.
            this.sensors = new Sensors(model.sensors, measurement);
        }
    }
}
