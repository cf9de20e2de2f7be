/*
 * Holds one sensor's signal settings (offset, angle shift, magnitude calibration, board revision
 * and location) and copies them to and from Model.Sensor. The angle shift is a property over a
 * private field, marked XmlElement so the XML serializer writes it as an element like the public
 * fields.
 */
using System.Xml.Serialization;

namespace Balancer.SettingsModel
{
    public class Sensor
    {
        public const double MagnitudeCalibrationSipbDefault = 1.0;
        public const double SipbAngleShiftDefault = 0.0;
        public const SignalBoardRevs RevisionLevelDefault = SignalBoardRevs.A2;
        public const SensorLocation LocationDefault = SensorLocation.Rear;
        public const int OffsetDefault = 2048;
        /// <summary>
        /// A2dMin and A2dMax bound a range of 0 to 4095, and OffsetDefault, 2048, lies inside it.
        /// </summary>
        public const int A2dMin = 0;
        public const int A2dMax = 4095;

        [XmlElement]
        public double sipbAngleShift
        {
            get { return _sipbAngleShift; }
            set
            {
                _sipbAngleShift = value;
            }
        }
        private double _sipbAngleShift;

        public double magnitudeCalibrationSipb = MagnitudeCalibrationSipbDefault;
        public SignalBoardRevs revisionLevel = RevisionLevelDefault;
        public SensorLocation location = LocationDefault;

        /// <summary>
        /// A double initialized from the int constant, so 2048 is converted to 2048.0 implicitly.
        /// </summary>
        public double offset = OffsetDefault;

        public Sensor()
        {
            // Assigned through the property; the result, 0.0, matches the backing field's own
            // default.
            sipbAngleShift = SipbAngleShiftDefault;
        }

        public Sensor(Model.Sensor model)
        {
            offset = model.offset;
            sipbAngleShift = model.sipbAngleShift;
            revisionLevel = model.revisionLevel;
            location = model.location;
            magnitudeCalibrationSipb = model.magnitudeCalibrationSipb;
        }

        public Model.Sensor GetModel()
        {
            Model.Sensor model = new Model.Sensor();
            model.offset = offset;
            model.sipbAngleShift = sipbAngleShift;
            model.revisionLevel = revisionLevel;
            model.location = location;
            model.magnitudeCalibrationSipb = magnitudeCalibrationSipb;
            return model;
        }
    }
}
