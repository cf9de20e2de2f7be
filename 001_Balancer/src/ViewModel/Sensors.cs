/*
 * Groups the three sensor view-models, the spacings, the sensor pairs and the factory calibration
 * over one model. It also derives the active left sensor, right sensor and spacing from the pair
 * selected in the shared Measurement view-model. The constructor builds each child over the
 * matching part of the model and subscribes to Measurement. When SelectedSensors changes there,
 * the three derived properties are announced so that bindings re-read them. The per-sensor
 * handlers are wired up but do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows;
using NLog;
using Utilities;

namespace Balancer.ViewModel
{
    public class Sensors : INotifyPropertyChanged2, IWeakEventListener
    {
        private Balancer.Model.Sensors model;
        /// <summary>
        /// This is the same Measurement instance the root view-model holds, and its SelectedSensors
        /// value decides which sensors and spacing the derived properties return.
        /// </summary>
        private Measurement measurement;

        public SensorSpacings spacings;
        public SensorPairs pairs;

        public Sensor sensor1, sensor2, sensor3;

        public FactoryCalibration factoryCalibration;

        public bool Calibrated
        {
            get { return model.calibrated; }
            set
            {
                model.calibrated = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// LeftSensor returns the lower-numbered sensor of the selected pair: pairs 1-2 and 1-3
        /// give sensor1, and pair 2-3 gives sensor2. Any other value throws.
        /// </summary>
        public Sensor LeftSensor
        {
            get
            {
                switch (measurement.SelectedSensors)
                {
                    case SensorSets.SensorsOneAndTwo:
                        return sensor1;
                    case SensorSets.SensorsTwoAndThree:
                        return sensor2;
                    case SensorSets.SensorsOneAndThree:
                        return sensor1;
                    default:
                        throw new Exception
                            ("Sensors.LeftSensor: Invalid SensorSets value in Model.Measurement instance.");
                }
            }
        }

        /// <summary>
        /// RightSensor returns the higher-numbered sensor: pair 1-2 gives sensor2, and pairs 2-3
        /// and 1-3 give sensor3.
        /// </summary>
        public Sensor RightSensor
        {
            get
            {
                switch (measurement.SelectedSensors)
                {
                    case SensorSets.SensorsOneAndTwo:
                        return sensor2;
                    case SensorSets.SensorsTwoAndThree:
                        return sensor3;
                    case SensorSets.SensorsOneAndThree:
                        return sensor3;
                    default:
                        throw new Exception
                            ("Sensors.RightSensor: Invalid SensorSets value in Model.Measurement instance.");
                }
            }
        }

        /// <summary>
        /// Spacing reads and writes the SensorSpacings entry for the selected pair. For example,
        /// with SensorsOneAndThree selected, setting Spacing writes spacings._1To3, which notifies
        /// "_1To3" on the spacings object.
        /// </summary>
        public double Spacing
        {
            get
            {
                switch (measurement.SelectedSensors)
                {
                    case SensorSets.SensorsOneAndTwo:
                        return spacings._1To2;
                    case SensorSets.SensorsTwoAndThree:
                        return spacings._2To3;
                    case SensorSets.SensorsOneAndThree:
                        return spacings._1To3;
                    default:
                        throw new Exception
                            ("Sensors.RightSensor: Invalid SensorSets value in Model.Measurement instance.");
                }
            }

            set
            {
                switch (measurement.SelectedSensors)
                {
                    case SensorSets.SensorsOneAndTwo:
                        spacings._1To2 = value;
                        break;
                    case SensorSets.SensorsTwoAndThree:
                        spacings._2To3 = value;
                        break;
                    case SensorSets.SensorsOneAndThree:
                        spacings._1To3 = value;
                        break;
                    default:
                        throw new Exception
                            ("Sensors.Spacing: Invalid SensorSets value in Model.Measurement instance.");
                }
                // This second notification, raised on this object under "Spacing", is needed
                // because the spacings object announces only its own property name.
                NotifyPropertyChanged();
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        public Sensors(Balancer.Model.Sensors model, Measurement measurement)
        {
            UpdateBindingTargetsEventManager.AddListener(App.Current, this);

            this.model = model;
            this.measurement = measurement;

            // The children are built before SensorPairs because it receives this object and may
            // read these fields.
            sensor1 = new Sensor(model.sensor1);
            sensor2 = new Sensor(model.sensor2);
            sensor3 = new Sensor(model.sensor3);
            spacings = new SensorSpacings(model.spacings);
            pairs = new SensorPairs(this);
            factoryCalibration = new FactoryCalibration(model.factoryCalibration);

            sensor1.PropertyChanged += new PropertyChangedEventHandler(sensor1_PropertyChanged);
            sensor2.PropertyChanged += new PropertyChangedEventHandler(sensor2_PropertyChanged);
            sensor3.PropertyChanged += new PropertyChangedEventHandler(sensor3_PropertyChanged);

            // Measurement now holds a reference to this object through the handler, so this object
            // lives at least as long as that Measurement instance.
            measurement.PropertyChanged += new PropertyChangedEventHandler(measurement_PropertyChanged);
        }

        /// <summary>
        /// These three handlers are empty, so sensor changes have no effect at this level.
        /// </summary>
        void sensor1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        void sensor2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        void sensor3_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only "SelectedSensors" matters here, because the three derived properties depend on
        /// nothing else from Measurement. Other property names are ignored.
        /// </summary>
        void measurement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedSensors":
                    this.NotifyPropertyChanged(() => LeftSensor);
                    this.NotifyPropertyChanged(() => RightSensor);
                    this.NotifyPropertyChanged(() => Spacing);
                    break;
                default:
                    break;
            }
        }

        public void NotifyPropertyChanged(
            [CallerMemberName]
            string propertyName = "")
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(UpdateBindingTargetsEventManager))
            {
                // A null name refreshes every binding on this object, including LeftSensor,
                // RightSensor and Spacing.
                PropertyChanged(this, new PropertyChangedEventArgs(null));
                return true;
            }
            else return false;
        }
    }
}
