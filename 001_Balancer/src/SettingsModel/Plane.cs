/*
 * Holds every setting of one correction plane: radii, whether mass is added, correction mode,
 * sector quantization, offset, material density, thickness, hole orientation and pattern, an angle
 * range, and the one-hole, two-hole and heavy-metal hole data. Each field starts from the matching
 * default declared above it. The model constructor copies each value from Model.Plane and rebuilds
 * the nested hole data. GetModel copies each value into a new Model.Plane and hands that model's
 * own nested objects to InitModel instead of assigning new ones.
 */
namespace Balancer.SettingsModel
{
    public class Plane
    {
        /// <summary>
        /// The defaults of the fields below.
        /// </summary>
        public const double CorrectionRadiusDefault = 0.0889;
        public const double PhysicalRadiusDefault = 0.0889;
        public const bool AddMassDefault = true;
        public const UBCorrectionMode UnbalanceCorrectionModeDefault = UBCorrectionMode.UBCorrectionSubMass;
        public const bool SectorQuantizationDefault = false;
        public const int SectorCountDefault = 3;
        public const double OffsetFromSensorDefault = 0.0;
        /// <summary>
        /// A property rather than a constant, because a struct value can't be const; each read
        /// returns a Vector with magnitude and angle both 0.0.
        /// </summary>
        public static Vector MassVectorDefault { get { return default(Vector); } }
        public const Model.MaterialSIDensities DensityDefault = Model.MaterialSIDensities.Steel;
        public const double ThicknessDefault = 0.0889;
        public const HoleOrientations HoleOrientationDefault = HoleOrientations.Radial;
        public const double StartAngleDefault = 0.0;
        public const double EndAngleDefault = 0.0;
        /// <summary>
        /// Unlike the others, this is a writable static field, so assigning it changes holePattern
        /// for every Plane built afterward.
        /// </summary>
        public static CorrectionHolePatterns HolePatternDefault = CorrectionHolePatterns.AutoPattern;

        public double correctionRadius = CorrectionRadiusDefault;
        public double physicalRadius = PhysicalRadiusDefault;
        public bool addMass = AddMassDefault;
        public UBCorrectionMode unbalanceCorrectionMode = UnbalanceCorrectionModeDefault;
        public bool sectorQuantization = SectorQuantizationDefault;
        public int sectorCount = SectorCountDefault;
        public double offsetFromSensor = OffsetFromSensorDefault;
        public Model.MaterialSIDensities density = DensityDefault;
        public double thickness = ThicknessDefault;
        public HoleOrientations holeOrientation = HoleOrientationDefault;
        public CorrectionHolePatterns holePattern = HolePatternDefault;
        public double startAngle = StartAngleDefault;
        public double endAngle = EndAngleDefault;
        /// <summary>
        /// The argument is the hole count; the field initializers, the model constructor and
        /// GetModel all pass 1 for oneHole and 2 for twoHole.
        /// </summary>
        public HoleData oneHole = new HoleData(1);
        public HoleData twoHole = new HoleData(2);
        public HeavyMetalHoleData heavyMetal = new HeavyMetalHoleData();

        public Plane() { }

        /// <summary>
        /// Replaces the nested hole objects made by the field initializers with ones built from the
        /// model's data.
        /// </summary>
        public Plane(Model.Plane model)
        {
            correctionRadius = model.correctionRadius;
            physicalRadius = model.physicalRadius;
            addMass = model.addMass;
            unbalanceCorrectionMode = model.unbalanceCorrectionMode;
            sectorQuantization = model.sectorQuantization;
            sectorCount = model.sectorCount;
            offsetFromSensor = model.offsetFromSensor;
            density = model.density;
            thickness = model.thickness;
            holeOrientation = model.holeOrientation;
            holePattern = model.holePattern;
            startAngle = model.startAngle;
            endAngle = model.endAngle;
            oneHole = new HoleData(model.oneHole, 1);
            twoHole = new HoleData(model.twoHole, 2);
            heavyMetal = new HeavyMetalHoleData(model.heavyMetal);
        }

        public Model.Plane GetModel()
        {
            Model.Plane model = new Model.Plane();
            model.correctionRadius = correctionRadius;
            model.physicalRadius = physicalRadius;
            model.addMass = addMass;
            model.unbalanceCorrectionMode = unbalanceCorrectionMode;
            model.sectorQuantization = sectorQuantization;
            model.sectorCount = sectorCount;
            model.offsetFromSensor = offsetFromSensor;
            model.density = density;
            model.thickness = thickness;
            model.holeOrientation = holeOrientation;
            model.holePattern = holePattern;
            model.startAngle = startAngle;
            model.endAngle = endAngle;
            // Passes the new model's existing oneHole, twoHole and heavyMetal objects to InitModel
            // rather than replacing them.
            oneHole.InitModel(model.oneHole, 1);
            twoHole.InitModel(model.twoHole, 2);
            heavyMetal.InitModel(model.heavyMetal);
            return model;
        }
    }
}
