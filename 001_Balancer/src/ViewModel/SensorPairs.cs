/*
 * Builds the three possible pairs of the three sensors once, in the constructor, and returns one
 * of them through the indexer for a sensor-set value; any other enum value throws
 * ArgumentException.
 */
using System;
using System.Runtime.CompilerServices;

namespace Balancer.ViewModel
{
    public class SensorPairs
    {
        private Tuple<Sensor, Sensor> _1And2;
        private Tuple<Sensor, Sensor> _2And3;
        private Tuple<Sensor, Sensor> _1And3;

        /// <summary>
        /// Returns the same tuple object each time for a given set, so callers share it.
        /// </summary>
        public Tuple<Sensor, Sensor> this[SensorSets sensorSet]
        {
            get
            {
                switch (sensorSet)
                {
                    case SensorSets.SensorsOneAndTwo:
                        return _1And2;
                    case SensorSets.SensorsTwoAndThree:
                        return _2And3;
                    case SensorSets.SensorsOneAndThree:
                        return _1And3;
                    default:
                        throw new ArgumentException("Bad SensorsSelected value in CurrentSensorSetSpacing");
                }
            }
        }

        /// <summary>
        /// Item1 is always the lower-numbered sensor; for example, SensorsOneAndThree gives
        /// (sensor1, sensor3).
        /// </summary>
        public SensorPairs(Sensors sensors)
        {
            _1And2 = new Tuple<Sensor, Sensor>(sensors.sensor1, sensors.sensor2);
            _2And3 = new Tuple<Sensor, Sensor>(sensors.sensor2, sensors.sensor3);
            _1And3 = new Tuple<Sensor, Sensor>(sensors.sensor1, sensors.sensor3);
        }
    }
}
