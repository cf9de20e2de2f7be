/*
 * Holds measurement settings as public fields with named defaults and converts them to and from
 * Balancer.Model.Measurement field by field. Both directions copy the same seven fields, so a
 * field added to one direction must also be added to the other, or its value is lost on a round
 * trip.
 */
using Balancer.Model;
using Balancer.JobModel;

namespace Balancer.JobSettingsModel {
	public class Measurement {
		public const double TimeoutDefault = 45;
		public const SensorSets SelectedSensorsDefault = SensorSets.SensorsOneAndTwo;
		public const int RevolutionsDefault = 16; // m_NumLevels formerly
		public const int MinimumRpmDefault = 50;
		public const int MaximumRpmDefault = 2000;
		public const int SampleResolutionDefault = 360;
		public const MeasurementModes ModeDefault = MeasurementModes.EncoderOnPartNoIndex;
		public const double CalibrationRpmDefault = 0; // m_fDeviceSpeedInMinuteRPM formerly
		
		public int maximumRpm = MaximumRpmDefault;
		public int minimumRpm = MinimumRpmDefault;
		public int revolutions = RevolutionsDefault;
		public int sampleResolution = SampleResolutionDefault;
        public SensorSets selectedSensors = SelectedSensorsDefault;
        public double timeout = TimeoutDefault;
        public double calibrationRpm = CalibrationRpmDefault;

		public Measurement() {
		}

		public Measurement(Balancer.Model.Measurement model) {
			maximumRpm = model.maximumRpm;
			minimumRpm = model.minimumRpm;
			revolutions = model.revolutions;
			sampleResolution = model.sampleResolution;
			selectedSensors = model.selectedSensors;
			timeout = model.timeout;
			calibrationRpm = model.calibrationRpm;
		}

		/// <summary>
		/// The model object needs an encoder when it is constructed, so callers must supply one.
		/// The settings fields then overwrite whatever values the model constructor set.
		/// </summary>
		public Balancer.Model.Measurement GetModel(Balancer.Model.Encoder encoder) {
			var measurement = new Balancer.Model.Measurement(encoder);
			measurement.maximumRpm = maximumRpm;
			measurement.minimumRpm = minimumRpm;
			measurement.revolutions = revolutions;
			measurement.sampleResolution = sampleResolution;
			measurement.selectedSensors = selectedSensors;
			measurement.timeout = timeout;
			measurement.calibrationRpm = calibrationRpm;
			return measurement;
		}
	}
}
