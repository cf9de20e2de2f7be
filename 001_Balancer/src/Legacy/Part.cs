/*
 * Exposes job details and rotor speed as properties that raise change notifications for binding.
 * The constructor reads the job and legacy model from the app's model root and the rotor from its
 * view model root, then subscribes so each later app reload swaps them in. RPM reads and writes
 * the rotor and relays the rotor's own "Rpm" changes; the other properties read and write job
 * fields directly.
 */
using Balancer.ViewModel;

namespace Balancer.Legacy
{
    public class Part : LamdaExpressionINotifyPropertyChanged
    {
        Balancer.Model.Job job;
        Balancer.ViewModel.Rotor rotor;
        LegacyModel legacyModel;

        /// <summary>
        /// App.Current.Model and ViewModel must be non-null here, because both loaders read fields
        /// from them immediately.
        /// </summary>
        public Part()
        {
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += new Balancer.Model.LoadModelEventHandler(LoadModel);

            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += new LoadViewModelEventHandler(LoadViewModel);
        }

        private void LoadViewModel(object sender, LoadViewModelEventArgs e) { LoadViewModel(e.viewModel); }
        private void LoadViewModel(Balancer.ViewModel.ViewModelRoot viewModelRoot)
        {
            // Replaces the rotor and subscribes to its changes so RPM notifications follow the
            // current rotor.
            rotor = viewModelRoot.rotor;
            rotor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(rotor_PropertyChanged);
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            job = modelRoot.job;
            legacyModel = modelRoot.legacyModel;
        }

        public void SetDefaultUserSettings()
        {
            job.Reset();
        }

        public void Reset()
        {
            logger.Debug("Part Reset:");
            // RPM is set through the property, so the rotor is written and a notification raised
            // only if it was not already 0.
            SetDefaultRPM();
            job.Reset();
            logger.Debug("Part Reset Complete.");
        }

        void SetDefaultRPM()
        {
            RPM = 0.0;
            logger.Trace("\tPartRPM = {0}", RPM);
        }

        public double RPM
        {
            get
            {
                return rotor.Rpm;
            }
            set
            {
                // Equal values return without notifying; if the rotor raises its own "Rpm" change,
                // rotor_PropertyChanged adds another RPM notification.
                if (value != rotor.Rpm)
                {
                    rotor.Rpm = value;
                    NotifyPropertyChanged(() => RPM);
                }
            }
        }

        void rotor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            // Only this exact property name is relayed as RPM; any other rotor change is ignored.
            if (propertyName == "Rpm")
            {
                NotifyPropertyChanged(() => RPM);
            }
        }

        public int PartPositionResolution
        {
            get
            {
                return job.positionResolution;
            }
            set
            {
                // Assigning the current resolution again changes nothing and raises no
                // notification.
                if (value != job.positionResolution)
                {
                    job.positionResolution = value;
                    NotifyPropertyChanged(() => PartPositionResolution);
                }
            }
        }

        public string PartName
        {
            get
            {
                return job.partName;
            }
            set
            {
                // Unlike RPM and PartPositionResolution, the string setters notify on every
                // assignment, even when the value is unchanged.
                job.partName = value;
                NotifyPropertyChanged(() => PartName);
            }
        }

        public string PartDescription
        {
            get
            {
                return job.partDescription;
            }
            set
            {
                job.partDescription = value;
                NotifyPropertyChanged(() => PartDescription);
            }
        }

        public string PartJobName
        {
            get
            {
                return job.jobName;
            }
            set
            {
                job.jobName = value;
                NotifyPropertyChanged(() => PartJobName);
            }
        }

        public string PartJobCustomerName
        {
            get
            {
                return job.customerName;
            }
            set
            {
                job.customerName = value;
                NotifyPropertyChanged(() => PartJobCustomerName);
            }
        }

        /// <summary>
        /// One static logger is shared by all Part instances; Reset logs at Debug and SetDefaultRPM
        /// at Trace.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
