/*
 * Forms the root of the settings tree, with one settings object per area, and turns it into the
 * runtime Model.ModelRoot and ViewModel.ViewModelRoot. Both roots are built lazily on first access
 * from the settings fields as they are at that moment, and are then cached. Later edits to the
 * fields don't reach the roots until Reset clears the caches. The two-argument constructor works
 * the other way, copying a running model and view model back into settings objects.
 */
namespace Balancer.SettingsModel
{
    public class SettingsModelRoot
    {
        public bool areSettingsNew = true;
        public BobWeights bobWeights = new BobWeights();
        public Encoder encoder = new Encoder();
        public Job job = new Job();
        public Sensors sensors = new Sensors();
        public Planes planes = new Planes();
        public Machine machine = new Machine();
        public Measurement measurement = new Measurement();
        public Rotor rotor = new Rotor();
        public Drill drill = new Drill();
        public Slug slug = new Slug();
        public History history = new History();

        public Units units = new Units();
        public DaqStatus daqStatus = new DaqStatus();
        public KeyboardOptions keyboardOptions = new KeyboardOptions();

        private Balancer.Model.ModelRoot model;
        private Balancer.ViewModel.ViewModelRoot viewModel;

        /// <summary>
        /// Reading this also builds Model, since the view model root is constructed from it; units
        /// and keyboard options come from these settings rather than from the model.
        /// </summary>
        private Balancer.ViewModel.ViewModelRoot ViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    viewModel = new Balancer.ViewModel.ViewModelRoot(this.Model);
                    viewModel.units = units.GetViewModel();
                    viewModel.keyboardOptions = keyboardOptions.GetViewModel();
                }
                return viewModel;
            }
        }
        public Balancer.Model.ModelRoot Model
        {
            get
            {
                // Builds only once; later reads return the same ModelRoot until Reset.
                if (model == null)
                {
                    model = new Balancer.Model.ModelRoot();
                    model.bobWeights = bobWeights.GetModel();
                    model.daqStatus = daqStatus.GetModel();
                    model.encoder = encoder.GetModel();
                    model.job = job.GetModel();
                    model.planes = planes.GetModel();
                    model.machine = machine.GetModel();
                    model.rotor = rotor.GetModel();
                    model.drill = drill.GetModel();
                    model.slug = slug.GetModel();
                    model.sensors = sensors.GetModel();
                    model.history = history.GetModel();
                    // Kept last because it passes the encoder model built a few lines up; placed
                    // above that line, it would receive whatever model.encoder held before.
                    model.measurement = measurement.GetModel(model.encoder);
                }
                return model;
            }
        }

        public SettingsModelRoot()
        {
            // The field initializers have already run, and these lines replace each object with
            // another fresh default.
            bobWeights = new BobWeights();
            encoder = new Encoder();
            job = new Job();
            sensors = new Sensors();
            planes = new Planes();
            machine = new Machine();
            measurement = new Measurement();
            rotor = new Rotor();
            drill = new Drill();
            slug = new Slug();
            history = new History();

            units = new Units();
            daqStatus = new DaqStatus();
            keyboardOptions = new KeyboardOptions();
        }

        /// <summary>
        /// Takes everything from model except units and keyboard options, which come from
        /// viewModel. daqStatus and areSettingsNew are not assigned here, so they keep their
        /// initializer values. A null argument throws NullReferenceException.
        /// </summary>
        public SettingsModelRoot(Balancer.Model.ModelRoot model, Balancer.ViewModel.ViewModelRoot viewModel)
        {
            bobWeights = new BobWeights(model.bobWeights);
            encoder = new Encoder(model.encoder);
            job = new Job(model.job);
            sensors = new Sensors(model.sensors);
            planes = new Planes(model.planes);
            machine = new Machine(model.machine);
            measurement = new Measurement(model.measurement);
            rotor = new Rotor(model.rotor);
            drill = new Drill(model.drill);
            slug = new Slug(model.slug);
            history = new History(model.history);

            units = new Units(viewModel.units);
            keyboardOptions = new KeyboardOptions(viewModel.keyboardOptions);
        }

        public Balancer.Model.ModelRoot GetModel()
        {
            return this.Model;
        }
        public Balancer.ViewModel.ViewModelRoot GetViewModel()
        {
            return this.ViewModel;
        }

        public void LoadLegacySettings()
        {
            sensors.LoadLegacySettings();
        }

        /// <summary>
        /// Drops both cached roots, so the next GetModel or GetViewModel rebuilds them from the
        /// current settings fields.
        /// </summary>
        internal void Reset()
        {
            model = null;
            viewModel = null;
        }
    }
}
