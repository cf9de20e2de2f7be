using PhysicsUnits;

namespace Balancer.Legacy
{
    /// <summary>
    /// The balancing machine's operator and part size limit, read from and written to the current
    /// model's machine. A reloaded model is followed.
    /// </summary>
    public class Machine : LamdaExpressionINotifyPropertyChanged
    {
        Balancer.Model.Machine machine;

        public Machine()
        {
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += LoadModel;
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            machine = modelRoot.machine;
        }

        /// <summary>
        /// The largest part radius the machine takes. A new Length on every read; assign the
        /// property to change it.
        /// </summary>
        public Length MaxPartRadius
        {
            get { return new Length(machine.maxRadius); }
            set
            {
                machine.maxRadius = value.ModelUnitsValue;
                NotifyPropertyChanged(() => MaxPartRadius);
            }
        }

        public string BalancerOperatorName
        {
            get { return machine.operatorName; }
            set
            {
                machine.operatorName = value;
                NotifyPropertyChanged(() => BalancerOperatorName);
            }
        }
    }
}
