/*
 * Plane holds one correction plane's radii, mass direction, correction mode, sector settings,
 * material, hole layout and angle range. Planes groups five Plane objects with the couple spacing,
 * and HoleData carries a list of hole angles. Every scalar starts from a SettingsModel.Plane or
 * SettingsModel.Planes default when an object is built. Every nested object is created per
 * instance, so no two planes share hole data.
 */
using System.Collections.Generic;

namespace Balancer.Model
{
    /// <summary>
    /// One correction plane; oneHole, twoHole and heavyMetal are never null.
    /// </summary>
    public class Plane
    {
        public double correctionRadius = SettingsModel.Plane.CorrectionRadiusDefault;
        public double physicalRadius = SettingsModel.Plane.PhysicalRadiusDefault;
        public bool addMass = SettingsModel.Plane.AddMassDefault;
        public UBCorrectionMode unbalanceCorrectionMode = SettingsModel.Plane.UnbalanceCorrectionModeDefault;
        public bool sectorQuantization = SettingsModel.Plane.SectorQuantizationDefault;
        public int sectorCount = SettingsModel.Plane.SectorCountDefault;
        public double offsetFromSensor = SettingsModel.Plane.OffsetFromSensorDefault;
        public MaterialSIDensities density = SettingsModel.Plane.DensityDefault;
        public double thickness = SettingsModel.Plane.ThicknessDefault;
        public HoleOrientations holeOrientation = SettingsModel.Plane.HoleOrientationDefault;
        public CorrectionHolePatterns holePattern = SettingsModel.Plane.HolePatternDefault;
        public double startAngle = SettingsModel.Plane.StartAngleDefault;
        public double endAngle = SettingsModel.Plane.EndAngleDefault;
        /// <summary>
        /// Each Plane builds its own two HoleData objects and its own heavy-metal data, so editing
        /// one plane's hole angles leaves every other plane as it was.
        /// </summary>
        public HoleData oneHole = new HoleData();
        public HoleData twoHole = new HoleData();
        public HeavyMetalHoleData heavyMetal = new HeavyMetalHoleData();

        public Plane() { }
    }

    /// <summary>
    /// The five planes and the spacing of the couple planes.
    /// </summary>
    public class Planes
    {
        /// <summary>
        /// Five independent Plane objects, each built with its own field defaults and its own hole
        /// data.
        /// </summary>
        public Plane leftPlane = new Plane();
        public Plane rightPlane = new Plane();
        public Plane staticUnbalance = new Plane();
        public Plane leftCouple = new Plane();
        public Plane rightCouple = new Plane();
        public double coupleSpacing = SettingsModel.Planes.CoupleSpacingDefault;

        public Planes() { }
    }

    /// <summary>
    /// Hole angles in radians, one per hole of the pattern.
    /// </summary>
    public class HoleData
    {
        /// <summary>
        /// Starts empty, and nothing in this class ties its length to a hole pattern.
        /// </summary>
        public List<double> angleInputs = new List<double>();

        public HoleData() { }
    }
}
