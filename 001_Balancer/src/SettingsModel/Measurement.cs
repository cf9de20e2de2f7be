/*
 * Stores measurement settings such as RPM limits, revolution count, sample resolution, sensor
 * selection, timeout and calibration RPM, copying them from a Balancer.Model.Measurement and back.
 * Building the model needs an Encoder, which GetModel passes to the model's constructor, so the
 * caller must have one before restoring these settings.
 */
using System.Text;
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class Measurement
    {
        public const double TimeoutDefault = 45;
        public const SensorSets SelectedSensorsDefault = SensorSets.SensorsOneAndTwo;
        public const int RevolutionsDefault = 16;
        public const int MinimumRpmDefault = 50;
        public const int MaximumRpmDefault = 2000;
        public const int SampleResolutionDefault = 360;
        public const MeasurementModes ModeDefault = MeasurementModes.EncoderOnPartNoIndex;
        public const double CalibrationRpmDefault = 0;

        /// <summary>
        /// The fields start at the constants above. All values are copied as-is, with no check that
        /// minimumRpm stays at or below maximumRpm or that counts are positive.
        /// </summary>
        public int maximumRpm = MaximumRpmDefault;
        public int minimumRpm = MinimumRpmDefault;
        public int revolutions = RevolutionsDefault;
        public int sampleResolution = SampleResolutionDefault;
        public SensorSets selectedSensors = SelectedSensorsDefault;
        public double timeout = TimeoutDefault;
        public double calibrationRpm = CalibrationRpmDefault;

        public Measurement()
        { }

        /// <summary>
        /// Copies the same seven values that GetModel writes back. A null model throws
        /// NullReferenceException at the first read.
        /// </summary>
        public Measurement(Balancer.Model.Measurement model)
        {
            maximumRpm = model.maximumRpm;
            minimumRpm = model.minimumRpm;
            revolutions = model.revolutions;
            sampleResolution = model.sampleResolution;
            selectedSensors = model.selectedSensors;
            timeout = model.timeout;
            calibrationRpm = model.calibrationRpm;
        }

        /// <summary>
        /// The encoder goes only to the model's constructor. The seven stored values are then
        /// written over whatever that constructor set for them.
        /// </summary>
        public Balancer.Model.Measurement GetModel(Balancer.Model.Encoder encoder)
        {
            Balancer.Model.Measurement newModel = new Balancer.Model.Measurement(encoder);

            newModel.maximumRpm = maximumRpm;
            newModel.minimumRpm = minimumRpm;
            newModel.revolutions = revolutions;
            newModel.sampleResolution = sampleResolution;
            newModel.selectedSensors = selectedSensors;
            newModel.timeout = timeout;
            newModel.calibrationRpm = calibrationRpm;

            return newModel;
        }
    }
}
