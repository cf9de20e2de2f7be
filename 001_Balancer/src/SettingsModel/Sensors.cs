/*
 * Groups the sensor settings (calibrated flag, spacings, factory and operator calibration, and
 * three sensors) and converts each nested part through its own model constructor and GetModel.
 * LoadLegacySettings refreshes only the two calibrations from saved application settings, factory
 * first.
 */
namespace Balancer.SettingsModel
{
    public class Sensors
    {
        public const bool CalibratedDefault = false;

        public bool calibrated = CalibratedDefault;
        public SensorSpacings spacings = new SensorSpacings();
        public FactoryCalibration factoryCalibration = new FactoryCalibration();
        public OperatorCalibration operatorCalibration = new OperatorCalibration();
        public Sensor sensor1 = new Sensor();
        public Sensor sensor2 = new Sensor();
        public Sensor sensor3 = new Sensor();

        public Sensors() { }

        /// <summary>
        /// A null nested object in the model throws NullReferenceException where its settings
        /// constructor reads it, as SensorSpacings, Sensor and OperatorCalibration all do at once.
        /// </summary>
        public Sensors(Model.Sensors model)
        {
            calibrated = model.calibrated;
            spacings = new SensorSpacings(model.spacings);
            factoryCalibration = new FactoryCalibration(model.factoryCalibration);
            operatorCalibration = new OperatorCalibration(model.operatorCalibration);
            sensor1 = new Sensor(model.sensor1);
            sensor2 = new Sensor(model.sensor2);
            sensor3 = new Sensor(model.sensor3);
        }

        public Model.Sensors GetModel()
        {
            Model.Sensors model = new Model.Sensors();
            model.calibrated = calibrated;
            model.spacings = spacings.GetModel();
            model.factoryCalibration = factoryCalibration.GetModel();
            model.operatorCalibration = operatorCalibration.GetModel();
            model.sensor1 = sensor1.GetModel();
            model.sensor2 = sensor2.GetModel();
            model.sensor3 = sensor3.GetModel();
            return model;
        }

        /// <summary>
        /// Spacings, sensors and the calibrated flag are untouched; this is the only legacy load
        /// that SettingsModelRoot performs.
        /// </summary>
        public void LoadLegacySettings()
        {
            factoryCalibration.LoadLegacySettings();
            operatorCalibration.LoadLegacySettings();
        }
    }

}
