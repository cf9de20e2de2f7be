using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// View of the measurement settings. The model is the only store; Sensors listens for
    /// SelectedSensors to re-announce its left and right sensors.
    /// </summary>
    public class Measurement : INotifyPropertyChanged2
    {
        private Balancer.Model.Measurement model;

        public SensorSets SelectedSensors
        {
            get { return model.selectedSensors; }
            set
            {
                model.selectedSensors = value;
                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Measurement(Balancer.Model.Measurement model)
        {
            this.model = model;
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
