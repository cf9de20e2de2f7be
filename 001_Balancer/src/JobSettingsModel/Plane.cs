/*
 * Stores one correction plane's settings as public fields with named defaults and converts them to
 * and from Balancer.Model.Plane. The scalar settings are copied one for one in both directions.
 * The three hole-data members are converted by their own types: each is built from the model in
 * the constructor, and in GetModel each writes into the new model plane through InitModel. Both
 * constructors give every Plane its own new hole-data objects.
 */
using ZALTEMEX.Quantities;
using Balancer.Model;
using Balancer.ViewModel;

namespace Balancer.JobSettingsModel {
	public class Plane {
		public const double CorrectionRadiusDefault			= 0.0889	;
		public const double PhysicalRadiusDefault			= 0.0889	;
		public const bool	AddMassDefault					= true		;
        public const UBCorrectionMode
            UnbalanceCorrectionModeDefault					= UBCorrectionMode.UBCorrectionSubMass;
		public const bool SectorQuantizationDefault			= false		;
		public const int SectorCountDefault					= 3			;
		public const double OffsetFromSensorDefault			= 0			; // assume no radial offset of correction plane from sensor
        /// <summary>
        /// Declared as a property because a struct value cannot be a C# const; each read returns
        /// default(Vector).
        /// </summary>
        public static Vector MassVectorDefault {
            get { return default(Vector); }
        }
		public const MaterialSIDensities DensityDefault 	= MaterialSIDensities.Steel;
		public const double ThicknessDefault 				= 0.0889;
		public const HoleOrientations HoleOrientationDefault= HoleOrientations.Radial		;
		/// <summary>
		/// Unlike the other defaults this is a writable static field, so each new Plane takes
		/// whatever value it holds at the moment that Plane is constructed.
		/// </summary>
		public static CorrectionHolePatterns HolePatternDefault = CorrectionHolePatterns.AutoPattern;
		public const double StartAngleDefault				= 0 ;
		public const double EndAngleDefault					= 0 ;

		public double correctionRadius 			= CorrectionRadiusDefault;
		public double physicalRadius			= PhysicalRadiusDefault;
		public bool addMass 					= AddMassDefault;
        public UBCorrectionMode unbalanceCorrectionMode
                                                = UnbalanceCorrectionModeDefault;
		public bool sectorQuantization 			= SectorQuantizationDefault;
		public int sectorCount 					= SectorCountDefault;
		public double offsetFromSensor	 		= OffsetFromSensorDefault;
		public MaterialSIDensities density 			= DensityDefault;
		public double thickness 				= ThicknessDefault;
		public HoleOrientations holeOrientation	= HoleOrientationDefault;
		public CorrectionHolePatterns holePattern		= HolePatternDefault;
		public double startAngle 				= StartAngleDefault;
		public double endAngle 					= EndAngleDefault;

        /// <summary>
        /// The numbers 1 and 2 given here are given again in the model constructor and in
        /// InitModel, so each HoleData keeps the same number through every conversion.
        /// </summary>
        public HoleData oneHole = new HoleData(1);
        public HoleData twoHole = new HoleData(2);
        public HeavyMetalHoleData heavyMetal = new HeavyMetalHoleData();

        public Plane() {
        }

        public Plane(Balancer.Model.Plane model) {
            correctionRadius        = model.correctionRadius;
            physicalRadius          = model.physicalRadius;
            addMass                 = model.addMass;
            unbalanceCorrectionMode = model.unbalanceCorrectionMode;
            sectorQuantization      = model.sectorQuantization;
            sectorCount             = model.sectorCount;
            offsetFromSensor        = model.offsetFromSensor;
            density                 = model.density;
            thickness               = model.thickness;
            holeOrientation         = model.holeOrientation;
            holePattern             = model.holePattern;
            startAngle              = model.startAngle;
            endAngle                = model.endAngle;

            oneHole                 = new HoleData(model.oneHole, 1);
            twoHole                 = new HoleData(model.twoHole, 2);
            heavyMetal              = new HeavyMetalHoleData(model.heavyMetal);
        }

        public Balancer.Model.Plane GetModel() {
            var plane = new Balancer.Model.Plane();

            plane.correctionRadius          = correctionRadius;
            plane.physicalRadius            = physicalRadius;
            plane.addMass                   = addMass;
            plane.unbalanceCorrectionMode   = unbalanceCorrectionMode;
            plane.sectorQuantization        = sectorQuantization;
            plane.sectorCount               = sectorCount;
            plane.offsetFromSensor          = offsetFromSensor;
            plane.density                   = density;
            plane.thickness                 = thickness;
            plane.holeOrientation           = holeOrientation;
            plane.holePattern               = holePattern;
            plane.startAngle                = startAngle;
            plane.endAngle                  = endAngle;

            // Passes the new model plane's own hole-data members to InitModel to be filled in, so
            // the model plane must already exist before these calls.
            oneHole     .InitModel(plane.oneHole, 1);
            twoHole     .InitModel(plane.twoHole, 2);
            heavyMetal  .InitModel(plane.heavyMetal);

            return plane;
        }
	}
}
