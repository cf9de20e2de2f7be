using System;
using System.Linq;
using Balancer.Utilities;
using Balancer.Model;
using PhysicsUnits;
using System.ComponentModel;
using NLog;

namespace Balancer.Legacy
{
    using System;
    using System.ComponentModel;
    using NLog;
    using PhysicsUnits;

    /// <summary>
    /// Represents a hole drilled in the axial or radial direction.
    /// Mass, CG, Angle of drilled holes can be accessed via public properties. 
    /// All units are SI, angles are in radians
    /// </summary>
    public class DrilledHole : LamdaExpressionINotifyPropertyChanged
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="O"></param>
        /// <param name="D"></param>
        /// <param name="R"></param>
        public DrilledHole(HoleOrientations O, Drill D, Rotor R, LegacyViewModel V)
        {
            VM = V;
            _orientation = O;
            _drill = D;
            _rotor = R;

            // Depth and minimum wall thickness both start at the 0 default, so a new hole removes
            // no material, and FillType stays NoFill.
            _depth.ModelUnitsValue = _depthDefaultValue;
            _minWallThickness.ModelUnitsValue = _depthDefaultValue;
            _fillMaterial = MaterialSIDensities.HeavyMetal;
            logger.Debug("New DrilledHole created: Orientation = {0}, depth={1}", Orientation, Depth.ModelUnitsValue);

        }

        private void ViewUnitsPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null) //signal from central location that all units have changed
            {

            }
            else if (e.PropertyName == GetPropertyNameFromExpression(() => VM.VMLengthViewUnits))
            {
                logger.Debug("DrillCalcs received VMLengthViewUnits event");
                // Length values are re-raised so bound views show them in the new unit.
                NotifyPropertyChanged(() => this.Depth);
                NotifyPropertyChanged(() => this.MinWallThickness);
            }
        }

        #region private members

        private LegacyViewModel VM;

        // default hole depth
        private const double _depthDefaultValue = 0.0;

        private Drill _drill;

        private Rotor _rotor;

        private PhysicsUnits.
            Length _depth = new PhysicsUnits.Length();

        private PhysicsUnits.Length _minWallThickness = new PhysicsUnits.Length();

        private const double AirDensity = 1.225; // kg/m3

        // Define orientation from Orientation Enum
        private HoleOrientations _orientation = HoleOrientations.Radial;

        private MaterialSIDensities _fillMaterial = MaterialSIDensities.HeavyMetal;

        private HoleFillTypes _fillType = HoleFillTypes.NoFill;

        private double _rotorAngle = 0;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion


        #region public methods and properties

        /// <summary>
        /// the height of the conical portion of the hole
        /// </summary>
        public  double ConeHeight
        {
            get
            {
                // Tip angles at or above this threshold count as a flat bit with no cone, and the
                // tangent of a half-angle near π/2 is never taken. Drill caps the angle at π, so a
                // flat bit lands here. Example: a 10 mm bit with a 118° tip gives 5 mm / tan 59° ≈
                // 3.0 mm.
                if (_drill.IncludedTipAngle >= 3.141278494324434) return 0;
                else return _drill.Diameter.ModelUnitsValue / 2 / Math.Tan(_drill.IncludedTipAngle / 2.0);
            }
        }

        /// <summary>
        /// the axial depth of the cylindric portion of the hole
        /// </summary>
        public double CylDepth
        {
            get
            {
                return CylHeight(_depth.ModelUnitsValue);
            }
        }

         
        public PhysicsUnits.Length Depth
        {
            get
            {
                return _depth;
            }
            set
            {
                // The checks run in this order. A negative depth, or one beyond the bit's cutting
                // length, gives 0 (no hole) rather than a clamp. Only an axial depth past
                // PhysicalRadius is clamped, to PhysicalRadius − MinWallThickness. Because the bit
                // check comes first, an overlong axial request gives 0.
                if (value.ModelUnitsValue < 0)
                {
                    logger.Error("attempt to drill a negative depth hole");
                    _depth.ModelUnitsValue = 0; // hole depth of zero implies no hole drilled
                }

                else if (_drill.BitMaxDepth.ModelUnitsValue < value.ModelUnitsValue)
                {
                    logger.Warn("Drill cutting length to short for requested hole depth");
                    _depth.ModelUnitsValue = 0; // hole depth of zero implies no hole drilled
                }

                else if (Orientation == HoleOrientations.Axial
                    && value.ModelUnitsValue > _rotor.PhysicalRadius.ModelUnitsValue)
                {
                    logger.Warn("Attempting to drill vertically past rotor center, depth limited.");
                    _depth.ModelUnitsValue = (_rotor.PhysicalRadius.ModelUnitsValue
                            - _minWallThickness.ModelUnitsValue);
                }

                else
                {
                    // This keeps the caller's Length object itself, not a copy. The branches above
                    // write into the existing object instead.
                    _depth = value;
                }
                // Hole volume and CG depth both derive from depth, so bound views need them
                // refreshed as well.
                NotifyPropertyChanged(() => Depth);
                NotifyPropertyChanged(() => RadialHoleCGDepth);
                NotifyPropertyChanged(() => HoleVolume);
            }
        }

        
        public Drill Drill
        {
            get
            {
                return _drill;
            }
            set
            {
                _drill = value;
                NotifyPropertyChanged(() => this.Drill);
                NotifyPropertyChanged(() => HoleVolume);
                NotifyPropertyChanged(() => RadialHoleCGDepth);
            }
        }

        
        public MaterialSIDensities FillMaterial
        {
            get
            {
                return _fillMaterial;
            }
            set
            {
                _fillMaterial = value;
                NotifyPropertyChanged(() => FillMaterial);
            }
        }

        
        public HoleFillTypes FillType
        {
            get
            {
                return _fillType;
            }
            set
            {
                _fillType = value;
                NotifyPropertyChanged(() => FillType);
            }
        }

        /// <summary>
        /// CG dept based on fill type
        /// </summary>
        public double FillCGDepth
        {
            get
            {
                // Axial holes sit at Rotor.CorrectionRadius whatever their depth, so their CG
                // depth is reported as 0.
                if (this.Orientation == HoleOrientations.Axial)
                {
                    return 0;
                }
                else
                {
                    switch (_fillType)
                    {
                        case HoleFillTypes.NoFill:
                            return HoleCGDepth(_depth);

                        case HoleFillTypes.TotalVolume:
                            return HoleCGDepth(_depth);

                        // Only the cylinder is filled, and it starts at the surface, so its CG
                        // lies at half its length.
                        case HoleFillTypes.CylinderVolume:
                            return CylDepth/2;

                        case HoleFillTypes.not_set:
                        default:
                            logger.Error("Attempt to get Hole FillCGDepth before setting FillType");
                            return 0;
                    }
                }
            }
        }

        public double HoleVolume
        {
            get
            {
                // Radial holes never exit the rotor, so their volume is always cone plus cylinder.
                // Axial holes pass through Rotor.Thickness and fall into three regimes.
                if (Orientation == HoleOrientations.Radial)
                {
                    return (ConeVolume(Depth.ModelUnitsValue) + CylVolume(Depth.ModelUnitsValue));
                }
                else
                {
                    // In the middle regime, the part of the tip beyond the far face is subtracted;
                    // it is itself a cone of height Depth − Thickness.
                    if (Depth.ModelUnitsValue < _rotor.Thickness.ModelUnitsValue)
                    {
                        // drill has not drilled entirely through rotor form the first face
                        return ConeVolume(Depth.ModelUnitsValue) + CylVolume(Depth.ModelUnitsValue);
                    }

                    else if (Depth.ModelUnitsValue >= _rotor.Thickness.ModelUnitsValue 
                        && Depth.ModelUnitsValue < ConeHeight + _rotor.Thickness.ModelUnitsValue)
                    {
                        // drill is tip of cone is exposed from the second face
                        return ConeVolume(Depth.ModelUnitsValue) + CylVolume(Depth.ModelUnitsValue)
                            - ConeVolume(Depth.ModelUnitsValue - _rotor.Thickness.ModelUnitsValue);
                    }
                    else
                    {
                        // Once the tip is fully out, the hole is a plain cylinder through the
                        // thickness. For example, a 10 mm bit in a 20 mm rotor gives π·5²·20 ≈
                        // 1571 mm³.
                        return Math.PI * Math.Pow(_drill.Diameter.ModelUnitsValue / 2, 2) * _rotor.Thickness.ModelUnitsValue;
                    }
                }
            }
        }   

        /// <summary>
        /// returns the minimum axial alpha in any direction for the hole
        /// </summary>
        /// <param name="CorrectionRadius"></param>
        public double MinAxialAlpha(double CorrectionRadius)
        {
            return 2 * Math.Sin((MinWallThickness.ModelUnitsValue / 2 + Drill.Diameter.ModelUnitsValue / 2) / CorrectionRadius);
        }

         
        public Length MinWallThickness
        {
            get
            {
                return _minWallThickness;
            }
            set
            {
                _minWallThickness = value;
                NotifyPropertyChanged(() => MinWallThickness);
            }
        }

        /// <summary>
        /// returns the mass removed by drilling based on rotor density
        /// </summary>
        public Mass MassRemoved
        {
            get
            {
                Mass M = new Mass();
                // The enum's numeric value is used directly as a density in SI units and
                // multiplied by the volume.
                M.ModelUnitsValue = (double)_rotor.Density * HoleVolume;
                return M;
            }

        }

        /// <summary>
        /// returns added mass based on hole fill type
        /// </summary>
        public Mass MassAdded
        {
            get
            {
                Mass M = new Mass();

                switch (_fillType)
                {
                    // An unfilled hole still holds air, so the added mass is small but never zero
                    // for a nonzero volume.
                    case HoleFillTypes.NoFill:
                        M.ModelUnitsValue = (AirDensity) * HoleVolume;
                        break;

                    case HoleFillTypes.TotalVolume:
                        M.ModelUnitsValue = (double)_fillMaterial * HoleVolume;
                        break;

                    // The fill covers only the cylinder; the cone adds nothing, not even air.
                    case HoleFillTypes.CylinderVolume:
                        M.ModelUnitsValue = (double)_fillMaterial * CylVolume(_depth.ModelUnitsValue);
                        break;

                    // An unset fill type adds no mass, so the net moment then counts removal only.
                    case HoleFillTypes.not_set:
                    default:
                        logger.Error("attempt to get Hole MassAdded before setting FillType");
                        M.ModelUnitsValue = 0;
                        break;
                }

                return M;
            }
        }

        public UnitsVector2D FilledHoleNetMoment
        {
            get
            {
                // calc moments to add and remove
                UnitsVector2D MomentRemoved = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
                UnitsVector2D MomentAdded = new UnitsVector2D(UnitsVector2D.VectorType.Moment);

                // Axial holes use Rotor.CorrectionRadius as the lever arm for both masses.
                if (Orientation == HoleOrientations.Axial)
                {
                    MomentRemoved.SetPolarValue(MassRemoved.ModelUnitsValue * Rotor.CorrectionRadius, RotorAngle);
                    MomentAdded.SetPolarValue(MassAdded.ModelUnitsValue * Rotor.CorrectionRadius, RotorAngle);
                    return (MomentRemoved - MomentAdded);
                }
                else
                {
                    // Each mass acts at PhysicalRadius minus its CG depth from the surface. The
                    // result is removed minus added at RotorAngle, so it points the opposite way
                    // when the fill outweighs the removed material.
                    MomentRemoved.SetPolarValue(MassRemoved.ModelUnitsValue 
                        * (Rotor.PhysicalRadius.ModelUnitsValue - RadialHoleCGDepth), RotorAngle);
                    MomentAdded.SetPolarValue(MassAdded.ModelUnitsValue 
                        * (Rotor.PhysicalRadius.ModelUnitsValue - FillCGDepth), RotorAngle);
                    UnitsVector2D NetMoment = MomentRemoved - MomentAdded;
                    return NetMoment;
                }
            }
        }

         
        public HoleOrientations Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                _orientation = value;
                NotifyPropertyChanged(() => Orientation);
                NotifyPropertyChanged(() => RadialHoleCGDepth);
                NotifyPropertyChanged(() => HoleVolume);
            }
        }

        /// <summary>
        /// returns to CG depth of a radial hole
        /// </summary>
        public double RadialHoleCGDepth
        {
            get
            {
                return HoleCGDepth(_depth);
            }
        }

         
        public Rotor Rotor
        {
            get
            {
                return _rotor;
            }
            set
            {
                _rotor = value; // event listeners for rotor change already exist
                NotifyPropertyChanged(() => this.Drill);
            }
        }

         
        public double RotorAngle
        {
            get
            {
                return _rotorAngle;
            }
            set
            {
                // C# % keeps the sign of the dividend, so adding 2π first maps any input from −2π
                // upward into [0, 2π). For example, −π/2 becomes 3π/2.
                _rotorAngle = (value + 2 * Math.PI) % (2 * Math.PI); // keep within 2pi
                NotifyPropertyChanged(() => RotorAngle);
            }
        }

        /// <summary>
        /// returns a clone of the hole
        /// </summary>
        public DrilledHole Clone()
        {
            // Fields are assigned directly, bypassing the setters, so no depth limits apply and no
            // change events are raised.
            DrilledHole Hole = new DrilledHole(this._orientation, this._drill, this._rotor, VM);
            Hole._rotorAngle = _rotorAngle;
            Hole._depth.ModelUnitsValue = _depth.ModelUnitsValue;
            Hole._fillMaterial = _fillMaterial;
            Hole._fillType = _fillType;
            Hole._orientation = _orientation;
            Hole._minWallThickness.ModelUnitsValue = _minWallThickness.ModelUnitsValue;
            return Hole;
        }

         
        /// <summary>
        /// This returns the point where the cylinder wall meets the cone: CylDepth in from the rim
        /// along RotorAngle, then one drill radius sideways. clockwise=true offsets at RotorAngle +
        /// π/2 and false at RotorAngle − π/2.
        /// </summary>
        public Vector2D GetCorner(bool clockwise)
        {
            // Given direction
            Vector2D Corner = new Vector2D();
            Vector2D CornerVector = new Vector2D();
            double DrillRadius = this.Drill.Diameter.ModelUnitsValue/2;

            Corner.SetPolarValue(Rotor.PhysicalRadius.ModelUnitsValue - CylDepth, RotorAngle);
            double Perp = (clockwise ? 1 : -1) * Math.PI / 2;
            double NewAngle = Utilities.MathUtil.NormalizedAngle(RotorAngle + Perp);
            CornerVector.SetPolarValue(DrillRadius, NewAngle);

            Vector2D NetCorner = Corner + CornerVector;
            return(NetCorner);
        }

        /// <summary>
        /// calc solid cone volume based
        /// </summary>
        /// <param name="Depth"></param>
        private double ConeVolume(double Depth)
        {
            if(_drill.IncludedTipAngle >= 3.141278494324434)
            {
                return 0;
            }
            else if (Depth <= ConeHeight)
            {
            // Within the cone the bore radius grows by tan(half tip angle) per unit of depth.
            // MathUtil.ConeVolume takes the radius first, then the height.
            double WidthAtDepth = Depth * Math.Tan(_drill.IncludedTipAngle/2);
            return Utilities.MathUtil.ConeVolume(WidthAtDepth, Depth);
            }
            else
            {
                // Past the cone height the cone is complete, so its volume stays fixed.
                return Utilities.MathUtil.ConeVolume(_drill.Diameter.ModelUnitsValue / 2, ConeHeight);
            }
        }

        /// <summary>
        /// calc volume of the cylindric portion of the hole
        /// </summary>
        /// <param name="Depth"></param>
        private double CylVolume(double Depth)
        {
            // The cylinder starts only once depth passes the cone height.
            if(Depth <= ConeHeight)
            {
                return 0;
            }
            else
            {
                return Utilities.MathUtil.CylinderVolume(_drill.Diameter.ModelUnitsValue / 2, Depth - ConeHeight);
            }
        }

        public double CylHeight(double Depth)
        {
            if (Depth <= ConeHeight)
            {
                return 0;
            }
            else
            {
                return Depth - ConeHeight;
            }
        }

        /// <summary>
        /// calc depth for removed mass based on fixed drill diameter
        /// </summary>
        /// <param name="TMass"></param>
        public double DepthForRemovedMass(double TMass)
        {
            // A zero rotor density makes RequiredVolume infinite or NaN.
            double RequiredVolume = TMass / (double)Rotor.Density;
            double Depth;
            
            // hole reaches past the cone into the cylindric portion
            if (ConeVolume(ConeHeight) < RequiredVolume)
            {
                // The full cone is removed first and the rest is bored at full diameter. Example:
                // a 10 mm bit with a 118° tip has a cone of ≈ 78.6 mm³ over 3.0 mm. A target of
                // 1000 mm³ then needs 921.4 / 78.54 ≈ 11.7 mm of cylinder, 14.7 mm in total.
                RequiredVolume -= ConeVolume(ConeHeight);
                Depth = RequiredVolume / (Math.PI * Math.Pow(_drill.Diameter.ModelUnitsValue / 2, 2));
                return Depth + ConeHeight;
            }
            // hole lies within the conical portion
            else
            {
                Depth = Math.Pow(RequiredVolume * 3 / (Math.PI * Math.Pow(Math.Tan(_drill.IncludedTipAngle / 2), 2)), 1.0 / 3);
                return Depth;
            }

        }

        /// <summary>
        /// Calculates the CG depth of a radial hole WITHOUT STORING RESULTS
        /// </summary>
        /// <returns>the CG depth as measured from the rotor surface</returns>
        private double HoleCGDepth(PhysicsUnits.Length HoleDepth)
        {
            // Calc based on hole piece shapes

            if (this.Orientation == HoleOrientations.Axial)
            {
                return 0;
            }

            if (_depth.ModelUnitsValue <= ConeHeight)
            {
                // A hole still within the cone is a cone open at the surface, and its CG sits a
                // quarter of its depth down.
                return 0.25 * Depth.ModelUnitsValue;
            }
            else
            {
                double CyllD = (Depth.ModelUnitsValue - ConeHeight)/2;
                double ConeD = 0.25 * ConeHeight + 2 * CyllD;

                // Past the cone, the result is the volume-weighted mean of the two pieces' CG
                // depths.
                return (ConeVolume(HoleDepth.ModelUnitsValue) * ConeD + CylVolume(HoleDepth.ModelUnitsValue) * CyllD) 
                        / 
                    (ConeVolume(HoleDepth.ModelUnitsValue) + (CylVolume(HoleDepth.ModelUnitsValue)));
            }
        }

        /// <summary>
        /// sets the depth of a radial hole from the target hole moment
        /// </summary>
        /// <param name="TargetHoleMoment"></param>
        public PhysicsUnits.Length SetRadialDepthFromMoment(double TargetHoleMoment)
        {
            // hole must be drilled far enough to correct moment
            // hole must be shallow enough so that the wall thickness remains positive

            // can't drill deeper than this:
            double DepthLimit = 0;

            // This leaves MinWallThickness of material between the bottom of the hole and the
            // rotor centre.
            DepthLimit = Rotor.PhysicalRadius.ModelUnitsValue - MinWallThickness.ModelUnitsValue;

            // A negative target returns depth 0 without solving.
            if (TargetHoleMoment < 0)
            {
                logger.Error("negative Target hole moment used in SetRadialDepthFromMoment");
                Depth.ModelUnitsValue = 0;
                return Depth;
            }

            // try to solve
            // begin at 0 depth
            Depth.ModelUnitsValue = 0.00001;

            // increment to target
            while (FilledHoleNetMoment.MomentUnit.ModelUnitsValue < TargetHoleMoment)
            {
                // This steps 10 µm at a time, writing into the existing depth object, so the Depth
                // setter's limits and change events are skipped. The loop stops when the net
                // moment reaches the target or depth reaches the limit. After that break the
                // returned depth is the limit, not a solution. A 0.1 m radius can take about
                // 10,000 passes, each recomputing mass and CG.
                Depth.ModelUnitsValue += 0.00001;
                if (Depth.ModelUnitsValue >= DepthLimit)
                {
                    logger.Warn("No Solution: Radial hole depth would need to be deeper than physical rotor radius");
                    break;
                }
            }

            return Depth;
        }

        /// <summary>
        /// sets axial hole depth from moment requirementes
        /// </summary>
        /// <param name="TargetHoleNetMoment"></param>
        public PhysicsUnits.Length SetAxialDepthFromMoment(double TargetHoleNetMoment)
        {
            // hole must be drilled far enough to correct moment
            // hole must be shallow enough so that the wall thickness remains positive

            // can't drill deeper than this:
            double DepthLimit = 0;

            // Past Thickness + ConeHeight the hole is a full through-hole and its volume stops
            // growing, so deeper steps cannot help.
            DepthLimit = Rotor.Thickness.ModelUnitsValue + ConeHeight;

            // With a zero lever arm the moment stays 0, and the loop below could end only at the
            // depth limit.
            if (Rotor.CorrectionRadius == 0)
            {
                logger.Warn("0 correction radius in SetAxialDepthFromMoment, Hole depth set = 0");
                Depth.ModelUnitsValue = 0;
                return Depth;
            }

            // try to solve
            // begin at 0 depth
            Depth.ModelUnitsValue = 0.0001;

            // increment to target
            while (MassRemoved.ModelUnitsValue * Rotor.CorrectionRadius < TargetHoleNetMoment)
            {
                // This steps 0.1 mm in place, skipping the setter just as the radial search does.
                // Only the removed mass counts toward the target; fill mass is left out.
                Depth.ModelUnitsValue += 0.0001;
                if (Depth.ModelUnitsValue >= DepthLimit)
                {
                    logger.Warn("No Solution: Axial hole depth would exceed physical rotor thickness");
                    break;
                }
            }

            return Depth;

        }

        /// <summary>
        /// This inverts CylHeight for depths past the cone. For example, 11.7 mm of cylinder with a
        /// 3.0 mm cone gives 14.7 mm.
        /// </summary>
        public double TotalDepthForCylDepth(double CylDepth)
        {
            return CylDepth + ConeHeight;
        }

        #endregion

    }
}
