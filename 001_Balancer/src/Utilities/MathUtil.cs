using System;

namespace Balancer.Utilities
{
    /// <summary>
    /// Small geometry and number helpers; angles are in radians.
    /// </summary>
    public static class MathUtil
    {
        /// <summary>
        /// The same angle brought into 0 ≤ angle &lt; 2π; e.g. -π/2 gives 3π/2.
        /// </summary>
        public static double NormalizedAngle(double angle)
        {
            double twoPi = 2.0 * Math.PI;
            double result = angle % twoPi;
            return result < 0 ? result + twoPi : result;
        }

        /// <summary>
        /// value limited to min..max.
        /// </summary>
        public static double Clamp(double value, double min, double max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>
        /// Volume of a solid cone of base radius r and height h: π r² h / 3.
        /// </summary>
        public static double ConeVolume(double r, double h)
        {
            return Math.PI * r * r * h / 3.0;
        }

        /// <summary>
        /// Volume of a cylinder of radius r and height h: π r² h.
        /// </summary>
        public static double CylinderVolume(double r, double h)
        {
            return Math.PI * r * r * h;
        }

        /// <summary>
        /// Cuts value to the given number of decimals without rounding; e.g. 1.23456 to 3 gives
        /// 1.234.
        /// </summary>
        public static double Truncate(double value, int decimals)
        {
            double scale = Math.Pow(10, decimals);
            return Math.Truncate(value * scale) / scale;
        }
    }
}
