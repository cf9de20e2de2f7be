/*
 * Exposes the balancing-calculation results held in MODEL.MEAS.BalCalc, plus the slug diameter
 * from MODEL.SLUG, as read-only view-model properties in display form. Nothing is stored here.
 * Each getter reads the model value in model units at the moment it is called and converts it on
 * the spot, using the shared units object for length, mass and moment text, and RadiansToDegrees
 * for angles. Angles become whole-degree strings and masses become strings through
 * ViewUnits.ToString, while lengths stay doubles converted with ToView into the current
 * LengthViewUnit. With no setters or cached fields, every result follows whatever the calculation
 * last wrote and whatever view units are selected when the getter runs.
 */
using System;
using System.Runtime.CompilerServices;
using ActiproSoftware.Windows;

using Balancer.ViewModel;

namespace Balancer
{
    public partial class LegacyViewModel: LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        #region //// quantities without units

        /// <summary>
        /// Returned as a plain count with no unit conversion, unlike the other outputs here;
        /// whatever integer the calculation holds, zero included, comes back unchanged.
        /// </summary>
        public int VMLeftPlaneAutoPatternNumHoles
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternNumHoles; }                  
        }

        #endregion

        #region //// strings without units

        #region ////vectors - use units view

        #region //right plane

        /// <summary>
        /// Builds the predicted right-plane unbalance moment text by handing two raw model-unit
        /// values to units.MomentToString: the moment magnitude and the right-plane correction
        /// radius. Both values must come from the same plane, because the formatter receives the
        /// radius next to the magnitude; pairing one plane's moment with another plane's radius
        /// would produce text for a combination the calculation never made.
        /// </summary>
        public string VMRightPlaneUBPredictionMagnitudeString
        {
            get
            {
                double pmag = MODEL.MEAS.BalCalc.RightPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue;
                double corrrad = MODEL.MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue;
                return units.MomentToString(pmag, corrrad);
            }
        }
        /// <summary>
        /// Prefixed with "@ " so it can follow the magnitude text. The model angle goes through
        /// RadiansToDegrees and the F0 format rounds it to a whole number, so a converted 47.6
        /// becomes "@ 48 °". No wrapping into 0 to 360 happens here, so a converted -12.4 shows as
        /// "@ -12 °".
        /// </summary>
        public string VMRightPlaneUBPredictionAngleDegreesString
        {
            get
            {
                return $"@ {RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlanePredictedUBMomentAngle):F0} °";
            }
        }

        #region method one
        /// <summary>
        /// Reads RightPlaneUBRotateHoleOneAngleOutput, although the view-model name leaves out
        /// HoleOne. Unlike the prediction angle, it has no "@ " prefix, only the F0-rounded degrees
        /// and the degree sign.
        /// </summary>
        public string VMRightPlaneUBRotateAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneAngleOutput):F0} °";
            }
        }
        #endregion
        #region method two
        /// <summary>
        /// Right-plane one-hole angle, formatted like every other hole angle here: RadiansToDegrees
        /// first, then F0 rounding to whole degrees.
        /// </summary>
        public string VMRightPlaneOneHoleHoleOneAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneAngleOutput):F0} °";
            }
        }
        #endregion

        #endregion


        #region //left plane
        /// <summary>
        /// Left-plane counterpart of the right-plane magnitude text. It pairs the left-plane
        /// predicted moment with LeftPlaneCorrectionRadius, and both stay in model units until
        /// MomentToString receives them.
        /// </summary>
        public string VMLeftPlaneUBPredictionMagnitudeString
        {
            get
            {
                double pmag = MODEL.MEAS.BalCalc.LeftPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue;
                double corrrad = MODEL.MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue;
                return units.MomentToString(pmag, corrrad);
            }
        }
        /// <summary>
        /// Same "@ " prefix and whole-degree rounding as the right-plane prediction angle, read
        /// from LeftPlanePredictedUBMomentAngle.
        /// </summary>
        public string VMLeftPlaneUBPredictionAngleDegreesString
        {
            get
            {
                return $"@ {RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlanePredictedUBMomentAngle):F0} °";
            }
        }

        #region method one
        /// <summary>
        /// Left-plane UBRotate angle, read from the HoleOne model field and shown without the "@ "
        /// prefix.
        /// </summary>
        public string VMLeftPlaneUBRotateAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneAngleOutput):F0} °";
            }
        }
        #endregion
        #region method two - two hole
        /// <summary>
        /// First of the two left-plane two-hole angles. Each hole has its own model field and its
        /// own string, and neither value is derived from the other here.
        /// </summary>
        public string VMLeftPlaneTwoHoleHoleOneAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneAngleOutput):F0} °";
            }
        }
        /// <summary>
        /// Second two-hole angle, read from LeftPlaneTwoHoleHoleTwoAngleOutput and formatted the
        /// same way as hole one.
        /// </summary>
        public string VMLeftPlaneTwoHoleHoleTwoAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoAngleOutput):F0} °";
            }
        }
        #endregion

        #endregion


        #region //left plane - autopattern
        /// <summary>
        /// Angle of the first hole in the left-plane auto pattern. The delta and last-hole angles
        /// below are read as separate model values; they are not computed here from this angle and
        /// VMLeftPlaneAutoPatternNumHoles.
        /// </summary>
        public string VMLeftPlaneAutoPatternFirstHoleAngleDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternFirstHoleAngle):F0} °";
            }
        }
        /// <summary>
        /// Angular step between pattern holes, formatted like an absolute angle. Because each of
        /// the first, delta and last angles is rounded separately by F0, the displayed numbers need
        /// not add up exactly. For example, a converted step of 7.6 shows as "8 °" even though the
        /// model keeps the fraction.
        /// </summary>
        public string VMLeftPlaneAutoPatternDeltaAngleDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternDeltaAngle):F0} °";
            }
        }
        /// <summary>
        /// Last pattern hole angle, read directly from the model rather than derived from the first
        /// angle and the step.
        /// </summary>
        public string VMLeftPlaneAutoPatternLastHoleAngleDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternLastHoleAngle):F0} °";
            }
        }
        #endregion

        #region //static balance
        /// <summary>
        /// Static-balance moment text. It is paired with StaticUnbalanceCorrectionRadius instead of
        /// a plane radius and passed to the same MomentToString used for the two planes.
        /// </summary>
        public string VMStaticBalanceUBPredictionMagnitudeString
        {
            get
            {
                double pmag = MODEL.MEAS.BalCalc.StaticBalancePredictedUBMomentVector.MomentUnit.ModelUnitsValue;
                double corrrad = MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue;
                return units.MomentToString(pmag, corrrad);
            }
        }
        /// <summary>
        /// Static-balance prediction angle, with the same "@ " prefix and whole-degree rounding as
        /// the plane prediction angles.
        /// </summary>
        public string VMStaticBalanceUBPredictionAngleDegreesString
        {
            get
            {
                return $"@ {RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalancePredictedUBMomentAngle):F0} °";
            }
        }

        #region method one
        /// <summary>
        /// Static-balance UBRotate angle, read from the HoleOne model field like the plane
        /// versions.
        /// </summary>
        public string VMStaticBalanceUBRotateAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneAngleOutput):F0} °";
            }
        }
        #endregion
        #region method two
        /// <summary>
        /// Static-balance one-hole angle, converted and rounded like the other hole angles.
        /// </summary>
        public string VMStaticBalanceOneHoleHoleOneAngleOutputDegreesString
        {
            get
            {
                return $"{RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneAngleOutput):F0} °";
            }
        }
        #endregion

        #endregion
        #endregion

        #region ////Point masses

        #region //left plane
        /// <summary>
        /// Every mass string passes its model-unit value, the current MassViewUnit and the argument
        /// 2 to ViewUnits.ToString. The unit is read from units on every get, so switching the mass
        /// unit changes the text on the next read with no stored copy to refresh.
        /// </summary>
        public string VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOnePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Left-plane two-hole masses come as two independent strings, one per hole, each read from
        /// its own model field.
        /// </summary>
        public string VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Mass for the second left-plane two-hole hole, converted the same way as hole one.
        /// </summary>
        public string VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// One mass value for the auto pattern, read from
        /// LeftPlaneAutoPatternPointMassAtCorrectionRadius.
        /// </summary>
        public string VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneAutoPatternPointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// UBRotate point mass. Its angle lives in the angle section above under a HoleOne model
        /// name, while this mass field has none.
        /// </summary>
        public string VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneUBRotatePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }

        #endregion

        #region //right plane
        /// <summary>
        /// Right-plane masses mirror the left-plane set, with the same MassViewUnit and the same
        /// argument 2.
        /// </summary>
        public string VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOnePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Right-plane two-hole mass for hole one.
        /// </summary>
        public string VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOnePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Right-plane two-hole mass for hole two.
        /// </summary>
        public string VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Right-plane auto-pattern mass, read from its own model field.
        /// </summary>
        public string VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneAutoPatternPointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }
        /// <summary>
        /// Right-plane UBRotate mass, converted with the current mass view unit.
        /// </summary>
        public string VMRightPlaneUBRotatePointMassAtCorrectionRadiusString
        { get { return Balancer.ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneUBRotatePointMassAtCorrectionRadius.ModelUnitsValue, units.MassViewUnit, 2); } }

        #endregion

        #endregion


        #endregion

        #region //// doubles with units

        #region //geometries
        /// <summary>
        /// Lengths are returned as doubles rather than strings, so formatting is left to whatever
        /// reads them; only the conversion into LengthViewUnit happens here. The slug diameter
        /// comes from MODEL.SLUG, not from the calculation results.
        /// </summary>
        public double VMSlugDiameter
        {
            get { return MODEL.SLUG.SlugDiameter.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// The view-model name drops HoleOne, but the value read is LeftPlaneUBRotateHoleOneDepth.
        /// The other UBRotate depth and rotor-radius getters use the same mapping.
        /// </summary>
        public double VMLeftPlaneUBRotateDepth
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// One-hole depth, converted from model units on each read.
        /// </summary>
        public double VMLeftPlaneOneHoleHoleOneDepth
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Depths of the two left-plane two-hole holes are kept as separate model fields, one
        /// getter each.
        /// </summary>
        public double VMLeftPlaneTwoHoleHoleOneDepth
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit) ; }
        }
        public double VMLeftPlaneTwoHoleHoleTwoDepth
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// A single depth is exposed for the whole auto pattern.
        /// </summary>
        public double VMLeftPlaneAutoPatternHoleDepth
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternHoleDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane UBRotate depth, read from the HoleOne model field.
        /// </summary>
        public double VMRightPlaneUBRotateDepth
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPlaneOneHoleHoleOneDepth
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance depths follow the same HoleOne mapping for UBRotate.
        /// </summary>
        public double VMStaticBalanceUBRotateDepth
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceOneHoleHoleOneDepth
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneDepth.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Axial-hole rotor radius for the UBRotate hole, read from the HoleOne field and converted
        /// into the view length unit.
        /// </summary>
        public double VMLeftPlaneUBRotateAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Rotor radii for the one-hole method, again one model field per plane.
        /// </summary>
        public double VMLeftPlaneOneHoleHoleOneAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// The two two-hole rotor radii are read independently, one per hole.
        /// </summary>
        public double VMLeftPlaneTwoHoleHoleOneAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// One rotor radius is shared by the left-plane auto pattern.
        /// </summary>
        public double VMLeftPlaneAutoPatternAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane rotor radii mirror the left-plane UBRotate and one-hole set.
        /// </summary>
        public double VMRightPlaneUBRotateAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPlaneOneHoleHoleOneAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance rotor radii for the UBRotate and one-hole methods.
        /// </summary>
        public double VMStaticBalanceUBRotateAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceOneHoleHoleOneAxialHoleRotorRadius
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// Slug geometry comes in groups of three per method and hole: cylinder length, cone
        /// length, and an overall length computed from the two.
        /// </summary>
        public double VMLeftPlaneOneHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPlaneOneHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Overall length is the sum of the cylinder and cone lengths, added in model units and
        /// converted once. For example, a cylinder of 10 and a cone of 2 model units give 12, which
        /// ToView then converts. It is not a model field, so it always matches the two parts read
        /// during the same call.
        /// </summary>
        public double VMLeftPLaneOneHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane one-hole slug parts, each converted separately.
        /// </summary>
        public double VMRightPLaneOneHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPLaneOneHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Same sum-then-convert rule as the left-plane one-hole overall length.
        /// </summary>
        public double VMRightPLaneOneHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance one-hole slug parts, converted into the view length unit.
        /// </summary>
        public double VMStaticBalanceOneHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceOneHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance overall length: cylinder plus cone in model units, then one conversion.
        /// </summary>
        public double VMStaticBalanceOneHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// UBRotate slug parts read the HoleOne model fields, like the UBRotate depth and radius.
        /// </summary>
        public double VMLeftPlaneUBRotateHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPlaneUBRotateHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// UBRotate overall length, summed from the two HoleOne parts before conversion.
        /// </summary>
        public double VMLeftPlaneUBRotateHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane UBRotate slug parts.
        /// </summary>
        public double VMRightPlaneUBRotateHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPlaneUBRotateHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane UBRotate overall length, computed the same way.
        /// </summary>
        public double VMRightPlaneUBRotateHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance UBRotate slug parts.
        /// </summary>
        public double VMStaticBalanceUBRotateHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceUBRotateHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance UBRotate overall length from the two HoleOne parts.
        /// </summary>
        public double VMStaticBalanceUBRotateHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// Two-hole hole-one slug parts for the left plane.
        /// </summary>
        public double VMLeftPLaneTwoHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPLaneTwoHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Left-plane two-hole hole-one overall length, summed before conversion.
        /// </summary>
        public double VMLeftPLaneTwoHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane two-hole hole-one slug parts.
        /// </summary>
        public double VMRightPlaneTwoHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPlaneTwoHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane two-hole hole-one overall length.
        /// </summary>
        public double VMRightPlaneTwoHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance two-hole hole-one slug parts.
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleOneSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceTwoHoleHoleOneSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance two-hole hole-one overall length.
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleOneSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// Hole-two slug parts are read from their own HoleTwo fields, separate from hole one.
        /// </summary>
        public double VMLeftPLaneTwoHoleHoleTwoSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPLaneTwoHoleHoleTwoSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Left-plane two-hole hole-two overall length, cylinder plus cone in model units.
        /// </summary>
        public double VMLeftPLaneTwoHoleHoleTwoSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane two-hole hole-two slug parts.
        /// </summary>
        public double VMRightPLaneTwoHoleHoleTwoSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPLaneTwoHoleHoleTwoSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane two-hole hole-two overall length.
        /// </summary>
        public double VMRightPLaneTwoHoleHoleTwoSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance two-hole hole-two slug parts.
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleTwoSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMStaticBalanceTwoHoleHoleTwoSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance two-hole hole-two overall length.
        /// </summary>
        public double VMStaticBalanceTwoHoleHoleTwoSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }

        /// <summary>
        /// Auto-pattern slug parts: one cylinder and one cone length for the whole pattern, not one
        /// per hole.
        /// </summary>
        public double VMLeftPLaneAutoPatternSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMLeftPLaneAutoPatternSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Left-plane auto-pattern overall length, summed in model units and then converted.
        /// </summary>
        public double VMLeftPLaneAutoPatternSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.LeftPlaneAutoPatternSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.LeftPlaneAutoPatternSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane auto-pattern slug parts.
        /// </summary>
        public double VMRightPLaneAutoPatternSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneAutoPatternSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        public double VMRightPLaneAutoPatternSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneAutoPatternSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Right-plane auto-pattern overall length from the two parts above.
        /// </summary>
        public double VMRightPLaneAutoPatternSlugOverallLen
        {
            get { return (MODEL.MEAS.BalCalc.RightPlaneAutoPatternSlugCylinderLen.ModelUnitsValue + MODEL.MEAS.BalCalc.RightPlaneAutoPatternSlugConeLen.ModelUnitsValue).ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance auto-pattern cylinder length in the current view length unit.
        /// </summary>
        public double VMStaticBalanceAutoPatternSlugCylinderLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceAutoPatternSlugCylinderLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }
        /// <summary>
        /// Static-balance auto-pattern cone length, converted the same way as the cylinder length.
        /// </summary>
        public double VMStaticBalanceAutoPatternSlugConeLen
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceAutoPatternSlugConeLen.ModelUnitsValue.ToView(units.LengthViewUnit); }
        }

        #endregion

        #endregion

    }
}
