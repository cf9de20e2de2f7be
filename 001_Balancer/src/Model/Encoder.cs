namespace Balancer.Model
{
    /// <summary>
    /// Angle encoder setup, plus the last count read from it.
    /// </summary>
    public class Encoder
    {
        public int resolution = 360;
        public EncoderDirections direction = EncoderDirections.Normal;
        public AngleSensor location = AngleSensor.EncoderAttachedToPart;
        public bool isUsingIndex = false;
        /// <summary>
        /// Not saved with the settings.
        /// </summary>
        public int count = 0;

        public Encoder() { }
    }
}
