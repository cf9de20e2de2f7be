/*
 * Derives two side lengths from a known length lengthC by the law of sines, using differences of
 * three angles in radians. When sin(alpha) is zero, the results are infinite or NaN.
 */
using System;

namespace Utilities
{
    public class Sector
    {
        public double lengthA;
        public double lengthB;

        public Sector(double angleA, double angleB, double angleC, double lengthC)
        {
            double gamma = angleC - angleB;
            double beta = angleA - angleC;
            double alpha = angleB - angleA - Math.PI;

            this.lengthA = lengthC * Math.Sin(gamma) / Math.Sin(alpha);
            this.lengthB = lengthC * Math.Sin(beta) / Math.Sin(alpha);
        }
    }
}
