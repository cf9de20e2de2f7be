/*
 * Holds the encoder settings (resolution, direction, location and index use) and copies them into
 * and out of Model.Encoder. Each conversion creates a new object, so the settings copy and the
 * model never share an instance.
 */
namespace Balancer.SettingsModel
{
    public class Encoder
    {
        /// <summary>
        /// Defaults to 360, the same value as Job.PositionResolutionDefault.
        /// </summary>
        public int resolution = 360;
        public EncoderDirections direction = EncoderDirections.Normal;
        public AngleSensor location = AngleSensor.EncoderAttachedToPart;
        public bool isUsingIndex = false;
        public Encoder() { }
        public Encoder(Model.Encoder model)
        {
            resolution = model.resolution;
            direction = model.direction;
            location = model.location;
            isUsingIndex = model.isUsingIndex;
        }

        public Model.Encoder GetModel()
        {
            Model.Encoder model = new Model.Encoder();
            model.resolution = resolution;
            model.direction = direction;
            model.location = location;
            model.isUsingIndex = isUsingIndex;
            return model;
        }
    }
}
