/*
 * Bundles the settings of one measurement run (speed limits, revolution count, sample resolution,
 * sensor selection, timeout and calibration speed), each taken from its SettingsModel.Measurement
 * default, plus the encoder fixed at construction.
 */
namespace Balancer.Model
{
    /// <summary>
    /// Measurement settings, taken with the given encoder.
    /// </summary>
    public class Measurement
    {
        /// <summary>
        /// Readonly and set only by the constructor, which does not check it for null.
        /// </summary>
        public readonly Encoder encoder;
        public int maximumRpm = SettingsModel.Measurement.MaximumRpmDefault;
        public int minimumRpm = SettingsModel.Measurement.MinimumRpmDefault;
        public int revolutions = SettingsModel.Measurement.RevolutionsDefault;
        public int sampleResolution = SettingsModel.Measurement.SampleResolutionDefault;
        public SensorSets selectedSensors = SettingsModel.Measurement.SelectedSensorsDefault;
        public double timeout = SettingsModel.Measurement.TimeoutDefault;
        public double calibrationRpm = SettingsModel.Measurement.CalibrationRpmDefault;

        public Measurement(Encoder encoder)
        {
            this.encoder = encoder;
        }
    }
}
