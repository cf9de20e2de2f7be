/*
 * Exposes one model sensor record to the UI, covering location, calibration, offset, board
 * revision and angle shift. Each getter reads a field of the wrapped model, and each setter writes
 * that field and then raises PropertyChanged with the calling property's name. The constructor
 * registers the object with UpdateBindingTargetsEventManager. When the application raises its
 * update event, every binding on this object re-reads all properties, and that is how changes made
 * to the model elsewhere reach the screen.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Utilities;

namespace Balancer.ViewModel
{
    public class Sensor : INotifyPropertyChanged2, IWeakEventListener
    {
        public SensorLocation Location
        {
            get { return model.location; }
            set
            {
                model.location = value;
                NotifyPropertyChanged();
            }
        }

        public double MagnitudeCalibrationSipb
        {
            get { return model.magnitudeCalibrationSipb; }
            set
            {
                model.magnitudeCalibrationSipb = value;
                NotifyPropertyChanged();
            }
        }

        public double Offset
        {
            get { return model.offset; }
            set
            {
                model.offset = value;
                NotifyPropertyChanged();
            }
        }

        public SignalBoardRevs RevisionLevel
        {
            get { return model.revisionLevel; }
            set
            {
                model.revisionLevel = value;
                NotifyPropertyChanged();
            }
        }

        public double SipbAngleShift
        {
            get { return model.sipbAngleShift; }
            set
            {
                model.sipbAngleShift = value;
                NotifyPropertyChanged();
            }
        }

        private Balancer.Model.Sensor model;

        /// <summary>
        /// Starting with an empty delegate means raising the event needs no null check, even when
        /// nothing has subscribed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        public Sensor(Balancer.Model.Sensor model)
        {
            // The manager holds listeners weakly, so this registration does not keep the
            // view-model alive on its own.
            UpdateBindingTargetsEventManager.AddListener(App.Current, this);

            this.model = model;
        }

        public void NotifyPropertyChanged(
            [CallerMemberName]
            string propertyName = "")
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                // In WPF, a null property name means all properties changed, so bound controls
                // refresh every value on this object.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(null));
                return true;
            }
            else return false;
        }
    }
}
