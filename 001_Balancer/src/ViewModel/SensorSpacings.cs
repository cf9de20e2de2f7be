/*
 * Exposes the three distances between sensor pairs to the UI. It uses the same pattern as the
 * per-sensor view-model: the _1To2, _2To3 and _1To3 properties read and write the wrapped model
 * and raise PropertyChanged under their own names. The indexer lets callers pick a distance by
 * SensorSets value instead of by property. Reset delegates to the model. The application-wide
 * update broadcast, received through ReceiveWeakEvent, is what refreshes bindings after any
 * model-side change.
 */
using System;
using System.Runtime.CompilerServices;
using Utilities;
using System.Windows;

namespace Balancer.ViewModel
{
    public class SensorSpacings : INotifyPropertyChanged2, IWeakEventListener
    {
        private Balancer.Model.SensorSpacings model;

        /// <summary>
        /// Both accessors route through the named properties, so the notification fires under the
        /// property name rather than the indexer. For example, this[SensorSets.SensorsTwoAndThree]
        /// = 0.5 writes model._2To3 and raises PropertyChanged for "_2To3".
        /// </summary>
        public double this[SensorSets sensorSet]
        {
            get
            {
                switch (sensorSet)
                {
                    case SensorSets.SensorsOneAndTwo:
                        return this._1To2;
                    case SensorSets.SensorsTwoAndThree:
                        return this._2To3;
                    case SensorSets.SensorsOneAndThree:
                        return this._1To3;
                }
                // Reached only for a SensorSets value outside the three cases, such as an integer
                // cast to the enum.
                throw new ArgumentException("Bad SensorsSelected value in SensorSpacings.get_this[]");
            }
            set
            {
                switch (sensorSet)
                {
                    case SensorSets.SensorsOneAndTwo:
                        this._1To2 = value;
                        break;
                    case SensorSets.SensorsTwoAndThree:
                        this._2To3 = value;
                        break;
                    case SensorSets.SensorsOneAndThree:
                        this._1To3 = value;
                        break;
                    default:
                        throw new ArgumentException("Bad SensorsSelected value in SensorSpacings.set_this[]");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        public SensorSpacings(Balancer.Model.SensorSpacings model)
        {
            UpdateBindingTargetsEventManager.AddListener(App.Current, this);

            this.model = model;
        }

        public double _1To2
        {
            get { return model._1To2; }
            set 
            { 
                model._1To2 = value;
                NotifyPropertyChanged();
            }
        }

        public double _2To3
        {
            get { return model._2To3; }
            set 
            { 
                model._2To3 = value;
                NotifyPropertyChanged();
            }
        }

        public double _1To3
        {
            get { return model._1To3; }
            set 
            { 
                model._1To3 = value;
                NotifyPropertyChanged();
            }
        }

        public void NotifyPropertyChanged(
            [CallerMemberName]
            string propertyName = "")
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public void Reset()
        {
            // This raises no PropertyChanged, so bound controls keep showing the old spacings
            // until the update broadcast arrives.
            model.Reset();
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                // A null name tells bindings that every property, the three spacings included,
                // must be re-read.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(null));
                return true;
            }
            else return false;
        }
    }
}
