/*
 * Gathers the sensor settings: the calibrated flag, the spacings, the factory and operator
 * calibration and three individual sensors. Converting from Balancer.Model.Sensors builds a new
 * settings object for each part, and GetModel asks each part for its own model form.
 */
namespace Balancer.JobSettingsModel {
    public class Sensors {
		public const bool CalibratedDefault = false;

		public bool calibrated								= CalibratedDefault;

		public SensorSpacings spacings						= new SensorSpacings();
		public FactoryCalibration factoryCalibration		= new FactoryCalibration();
		public OperatorCalibration operatorCalibration		= new OperatorCalibration();
		/// <summary>
		/// Each sensor gets its own Sensor instance, so the defaults of one sensor can be edited
		/// without touching the others.
		/// </summary>
		public Sensor sensor1								= new Sensor();
		public Sensor sensor2								= new Sensor();
		public Sensor sensor3								= new Sensor();

        public Sensors() {
        }

        public Sensors(Balancer.Model.Sensors model) {
			calibrated						= model.calibrated;
			spacings						= new SensorSpacings(model.spacings);
			factoryCalibration				= new FactoryCalibration(model.factoryCalibration);
			operatorCalibration				= new OperatorCalibration(model.operatorCalibration);
			sensor1							= new Sensor(model.sensor1);
			sensor2							= new Sensor(model.sensor2);
			sensor3							= new Sensor(model.sensor3);
        }

        public Balancer.Model.Sensors GetModel() {
            var sensors = new Balancer.Model.Sensors();

			sensors.calibrated					= calibrated;
			sensors.spacings					= spacings.GetModel();
			sensors.factoryCalibration			= factoryCalibration.GetModel();
			sensors.operatorCalibration			= operatorCalibration.GetModel();
			sensors.sensor1						= sensor1.GetModel();
			sensors.sensor2						= sensor2.GetModel();
			sensors.sensor3						= sensor3.GetModel();

            return sensors;
        }
    }
}
