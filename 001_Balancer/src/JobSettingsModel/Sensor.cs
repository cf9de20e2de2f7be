/*
 * Holds one sensor's calibration and hardware settings and converts them to and from
 * Balancer.Model.Sensor. The angle shift is a property over a private field and is marked
 * XmlElement, so XML serialization writes it as an element alongside the public fields.
 */
using Balancer.Model;
using System.Xml.Serialization;

namespace Balancer.JobSettingsModel {
	public class Sensor {
		public const double MagnitudeCalibrationSipbDefault	= 1;
		public const double SipbAngleShiftDefault			= 0;
		public const SignalBoardRevs RevisionLevelDefault	= SignalBoardRevs.A2;
		public const SensorLocation LocationDefault			= SensorLocation.Rear;
		/// <summary>
		/// A 12-bit converter runs from A2dMin 0 to A2dMax 4095, so 4096 / 2 = 2048 is the centre
		/// code. The offset field that stores it is a double.
		/// </summary>
		public const int OffsetDefault						= 2048; // the 12 bit A/D mid point

		double _sipbAngleShift;
		[XmlElement] public double sipbAngleShift {
			get { return _sipbAngleShift; }
			set {
				_sipbAngleShift = value;
			}
		}

		public double magnitudeCalibrationSipb		= MagnitudeCalibrationSipbDefault;
		public SignalBoardRevs revisionLevel		= RevisionLevelDefault;
		public SensorLocation location				= LocationDefault;
		public double offset						= OffsetDefault;

		public const int A2dMin = 0;
		public const int A2dMax = 4095;

        public Sensor() {
			// The default is set through the property rather than by a field initializer, so it
			// goes through the same setter as values read from XML.
			sipbAngleShift = SipbAngleShiftDefault;
        }
        public Sensor(Balancer.Model.Sensor model) {
			offset						= model.offset;
			sipbAngleShift				= model.sipbAngleShift;
			revisionLevel				= model.revisionLevel;
			location					= model.location;
			magnitudeCalibrationSipb	= model.magnitudeCalibrationSipb;
        }

        public Balancer.Model.Sensor GetModel() {
            var sensor = new Balancer.Model.Sensor();

			sensor.offset						= offset;
			sensor.sipbAngleShift				= sipbAngleShift;
			sensor.revisionLevel				= revisionLevel;
			sensor.location						= location;
			sensor.magnitudeCalibrationSipb		= magnitudeCalibrationSipb;
            return sensor;
        }
    }
}
