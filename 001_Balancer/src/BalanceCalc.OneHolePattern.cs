using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NLog;
using Balancer.Legacy;
using PhysicsUnits;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {

        #region One Hole Assist Functions



        #region Old Method
        /// <summary>
        /// Computes one correction hole for the given plane. Sub mass drills an empty hole on the
        /// heavy side, and add mass fills a hole with heavy metal on the opposite side. Outputs for
        /// that plane are written even when limit checks fail; only the early returns leave the
        /// previous outputs untouched.
        /// </summary>
        private void CalculateCorrectionOneHolePattern(bool SubMass, CorrectionPlanes Plane)
        {
            DrilledHole drHole;
            bool WarningFlag = false;
            string PlaneName;
            string SubAdd;
            double HoleDepth = 0; // Includes cone tip angle
            double maxHoleRadialThickness = 0;
            double CorrectionRadius = 0;
            Balancer.Legacy.Drill drill;
            Balancer.Legacy.Rotor rotor;
            HoleOrientations holeDirection;
            double holeAngle;
            Balancer.UnitsVector2D CorVect = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
            Balancer.UnitsVector2D CorVectHoleTwo = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
            Balancer.UnitsVector2D FilledHoleMom = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0.0, 0.0);

            Length cylOneLength = new PhysicsUnits.Length();
            Length cylTwoLength = new PhysicsUnits.Length();
            Length plugOneLength = new PhysicsUnits.Length();
            Length plugTwoLength = new PhysicsUnits.Length();
            Length plugOneSlugCylinderLen = new PhysicsUnits.Length();
            Length plugTwoSlugCylinderLen = new PhysicsUnits.Length();
            // This is the threshold for the thin-slug caution in the axial add-mass branch only.
            double minPlugThickness = .0065; //inches

            // The lock only guards reading the disabled flag. The rest of the calculation runs
            // outside it.
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled) { logger.Debug("CalculateCorrectionOneHolePattern Calculations disabled return."); return; }
            }
            // This code decides which drill depth and length are used based on if it is a sub mass hole or an add mass hole.
            if (SubMass)
            {
                SubAdd = "Sub";

                drill = MODEL.DRILL;
            }
            else
            {
                SubAdd = "Add";
                drill = MODEL.SLUG.SlugDrill;
                // This forces any Add Mass Drill that the operator has set to have the same drill hole clearance as the Sub Mass drill.
                drill.DrillHoleClearance.ModelUnitsValue = MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
            }

            // This code picks out which rotor, hole orientation, Corrective Moment, hole angle and Radius setting to use based on which plane, left, right or static balance, are being calculated.
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    PlaneName = "Left Plane";
                    rotor = LeftPlaneRotor;
                    holeDirection = LeftPlaneHoleOrientation;
                    // Sub mass corrects UBCorrectionPercentage of the unbalance, and add mass
                    // corrects the mirror amount above 100 percent. Example: 90 percent gives 0.9
                    // times the moment for sub and 1 + (1 - 0.9) = 1.1 times for add.
                    if (SubMass)   //  Sub mass (Int Mass) true - just use the calulated percentage of the UnBalance Moment, angle zero offset
                        CorVect = (UBCorrectionPercentage / 100.0) * LeftPlaneMomentVector;
                    else            // Add mass (Inverse Mass)
                        CorVect = ((1 + (1 - (UBCorrectionPercentage / 100.0)))) * LeftPlaneMomentVector;  // correction moment is new corrective moment is made by NewAddHolesPercentHeavierThanReq * req hole mass, not UB mass to be corrected valid for Inverse Mass
                    // The hole angle is an operator input rather than being taken from the
                    // unbalance angle. The delta-angle test decides whether it can work.
                    holeAngle = LeftOneHoleHoleOneInputAngle;
                    CorrectionRadius = LeftPlaneCorrectionRadius.ModelUnitsValue;
                    break;
                case CorrectionPlanes.RightPlane:
                    PlaneName = "Right Plane";
                    rotor = RightPlaneRotor;
                    holeDirection = RightPlaneHoleOrientation;
                    if (SubMass)   //  Sub mass (Int Mass) true - just use the calulated percentage of the UnBalance Moment, angle zero offset
                        CorVect = (UBCorrectionPercentage / 100.0) * RightPlaneMomentVector;
                    else            // Add mass (Inverse Mass)
                        CorVect = ((1 + (1 - (UBCorrectionPercentage / 100.0)))) * RightPlaneMomentVector;  // correction moment is new corrective moment is made by NewAddHolesPercentHeavierThanReq * req hole mass, not UB mass to be corrected valid for Inverse Mass
                    holeAngle = RightOneHoleHoleOneInputAngle;
                    CorrectionRadius = RightPlaneCorrectionRadius.ModelUnitsValue;
                    break;
                case CorrectionPlanes.StaticBalance:
                    PlaneName = "Static Balance";
                    rotor = StaticBalanceRotor;
                    holeDirection = StaticBalanceHoleOrientation;
                    if (SubMass)   //  Sub mass (Int Mass) true - just use the calulated percentage of the UnBalance Moment, angle zero offset
                        CorVect = (UBCorrectionPercentage / 100.0) * UnbalanceMomentVector;
                    else            // Add mass (Inverse Mass)
                        CorVect = ((1 + (1 - (UBCorrectionPercentage / 100.0)))) * UnbalanceMomentVector;  // correction moment is new corrective moment is made by NewAddHolesPercentHeavierThanReq * req hole mass, not UB mass to be corrected valid for Inverse Mass
                    holeAngle = StaticBalanceOneHoleHoleOneInputAngle;
                    CorrectionRadius = StaticUnbalanceCorrectionRadius.ModelUnitsValue;
                    break;
                default:
                    PlaneName = "BAD PLANE NAME";
                    rotor = null;
                    holeDirection = HoleOrientations.Radial;  // use something so we have something in the variable, keeps compiler from giving us a warning.
                    CorVect = null;          // use something so we have something in the variable, keeps compiler from giving us a warning.
                    holeAngle = 0;
                    CorrectionRadius = 0;
                    logger.Error("Bad Plane Name in CalculateCorrectionOneHolePattern");
                    break;
            }
            // The Sub hole solution will not work if the plane's UB vector angle is not within its rotor's Sub Hole Sector, nor
            // the Add hole solution if it is not within the opposite sector; different rotors may have different sector bounds.
            // CorVect is the plane's UB vector scaled by a positive factor, so it has the UB angle.
            if (!(SubMass ? VectorWithinSector(CorVect.Angle, rotor.StartAngle, rotor.EndAngle)
                          : VectorWithinSector(CorVect.Angle, NPA(rotor.StartAngle + Math.PI), NPA(rotor.EndAngle + Math.PI))))
            {
                logger.Warn("No {0} Mass solution with current UB vector angle", SubAdd);
                return;
            }
            drHole = new DrilledHole(holeDirection, drill, rotor, VM);
            // The minimum wall is the drill's hole clearance. It is used by the thickness, depth
            // and radius limits below.
            drHole.MinWallThickness.ModelUnitsValue = drill.DrillHoleClearance.ModelUnitsValue;
            drHole.RotorAngle = holeAngle;

            // If the slug fill type is neither CylinderVolume nor TotalVolume, FillType keeps
            // whatever value the DrilledHole constructor gave it.
            if (SubMass) // Need to force the no fill condition if Sub Mass is true
                drHole.FillType = HoleFillTypes.NoFill;
            else
            {
                if (MODEL.SLUG.SlugFillType == HMFillTypes.CylinderVolume)
                    drHole.FillType = HoleFillTypes.CylinderVolume;
                if (MODEL.SLUG.SlugFillType == HMFillTypes.TotalVolume)
                    drHole.FillType = HoleFillTypes.TotalVolume;
            }
            
            // Set before ValidInputParameters so that validation sees this plane's radius.
            drHole.Rotor.CorrectionRadius = CorrectionRadius;
            logger.Info("Calculating new {0} {1} Mass One Hole pattern solution...", PlaneName, SubAdd);

            // Returning here leaves all output properties for this plane as they were from the
            // last run.
            if (!ValidInputParameters(drHole, drill, PlaneName)) return;

            // The 90 degree tests below keep the cosine used for the depth away from zero and give
            // it a fixed sign. It stays positive for sub mass and negative for add mass. Exactly
            // 90 degrees is rejected on both sides, so the division never hits zero.
            double DeltaAngle = SmallestDeltaAngle(holeAngle, CorVect.Angle);
            if (SubMass)
            {
                // An offset of 90 degrees or more would make the cosine zero or negative, so no
                // positive sub-mass depth exists.
                if (DeltaAngle >= (Math.PI / 2))
                {
                    logger.Warn("No Solution: {0} Angle between UnBalance and correction hole >= 90 degrees.", PlaneName);
                    WarningFlag = true;
                    return;
                }
            }
            else
            {
                // Add mass needs the hole more than 90 degrees from the unbalance, so that the
                // filled hole lies on the light side.
                if (DeltaAngle <= (Math.PI / 2))
                {
                    logger.Warn("No Solution: {0} Angle between UnBalance and correction hole <= 90 degrees.", PlaneName);
                    WarningFlag = true;
                    return;
                }
            }

            logger.Debug("hole direction = {0}", drHole.Orientation);
            if (holeDirection == HoleOrientations.Radial)
            {
                // A radial hole needs room for the drill plus a wall on each side. Example:
                // diameter 0.25 with wall 0.05 needs thickness 0.35. This is only a caution, and
                // the calculation goes on.
                if (rotor.Thickness.ModelUnitsValue < drill.Diameter.ModelUnitsValue + 2 * drHole.MinWallThickness.ModelUnitsValue)
                {
                    logger.Warn("Caution: The {0} Rotor is too thin for the selected drill... ", PlaneName);
                }

                // Calculate new Hole Depth

                // Use the calculation of the distance in radians and then use the distance to calculate depth with inverse theta to distance functions
                HoleDepth = CorVect.MomentUnit.ModelUnitsValue / Math.Cos(DeltaAngle);
                if (!SubMass) HoleDepth *= -1;  // Reverse the sign to get a positive answer if this is an add mass hole depth
                drHole.SetRadialDepthFromMoment(HoleDepth);
                    logger.Debug("Hole Drill Depth = {0} {1}", VM.LengthViewUnitsFromModelUnits(drHole.Depth.ModelUnitsValue),
                                                               VM.VMLengthViewUnitsSymbol);
                    // The limit is the physical radius less one wall. Example: radius 3.0 and wall
                    // 0.1 allow at most 2.9.
                    if (drHole.Depth.ModelUnitsValue > rotor.PhysicalRadius.ModelUnitsValue - drHole.MinWallThickness.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole would be deeper than rotor physical radius.", PlaneName); // No way to adjust this error.
                        WarningFlag = true;
                    }
                    if (drHole.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole would be deeper than operator max depth for drill.", PlaneName);  // No way to adjust this error.
                        WarningFlag = true;
                    }
                    if (drHole.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole would be deeper than the drill can drill.", PlaneName);  // No way to adjust this error.
                        WarningFlag = true;
                    }
                    // correction moment is new corrective moment is made by NewAddHolesPercentHeavierThanReq * req hole mass, not UB mass to be corrected

                    FilledHoleMom.SetPolarValue(drHole.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, drHole.RotorAngle);

                    // The correction is the negated net moment of the filled hole, placed at the
                    // hole's rotor angle.
                    CorVectHoleTwo = FilledHoleMom * -1;

                    // This is a warning only; the radial solution is still written.
                    if (!VectorWithinSector(drHole.RotorAngle, drHole.Rotor.StartAngle, drHole.Rotor.EndAngle))
                    {
                        logger.Warn("{0} Correction hole out of Rotor sector bounds", PlaneName);
                    }
                    switch (Plane)
                    {
                        case CorrectionPlanes.LeftPlane:
                            if (SubMass)
                            {
                                LeftPlaneOneHoleCorrectionMomentVector = CorVectHoleTwo;
                                // Negating again gives back the filled-hole moment, so for a
                                // positive net moment the output angle is the hole's own
                                // RotorAngle.
                                LeftPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                            }
                            else
                            {
                                // For add mass the stored correction equals the filled-hole
                                // moment. The output angle is CorVectHoleTwo's angle, opposite the
                                // hole angle for a positive net moment.
                                LeftPlaneOneHoleCorrectionMomentVector = -1 * CorVectHoleTwo;
                                LeftPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;
                            }
                            // Radial holes have no axial radius, so the value is zeroed. Only
                            // ModelUnitsValue changes and the property setter is never called, so
                            // the change is raised by hand.
                            LeftPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                            NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
                            LeftPlaneOneHoleHoleOneDepth = drHole.Depth;
                            // Calculation section for determing the amount of cylinder and cone for the heavy metal
                            if (SubMass)
                            {
                                cylOneLength.ModelUnitsValue = 0.0;
                                plugOneLength.ModelUnitsValue = 0.0;
                            }
                            else
                            {
                                cylOneLength.ModelUnitsValue = drHole.CylDepth;
                                if (drHole.FillType == HoleFillTypes.TotalVolume)
                                {
                                    
                                    if (drHole.Orientation == HoleOrientations.Radial)
                                        plugOneLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                    else
                                        plugOneLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                                        
                                }
                                else
                                    plugOneLength.ModelUnitsValue = 0.0;
                                logger.Debug("Left HoleOne Cyl Length = {0}", cylOneLength);
                                logger.Debug("Left HoleOne Cone Length = {0}", plugOneLength);
                            }
                            // Cloned so that the stored property does not share this local Length
                            // instance.
                            LeftPlaneOneHoleHoleOneSlugCylinderLen = cylOneLength.Clone();
                            LeftPlaneOneHoleHoleOneSlugConeLen = plugOneLength.Clone();

                            break;
                        case CorrectionPlanes.RightPlane:
                            RightPlaneOneHoleCorrectionMomentVector = CorVectHoleTwo;
                            if (SubMass)
                            {
                                RightPlaneOneHoleCorrectionMomentVector = CorVectHoleTwo;
                                RightPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                            }
                            else
                            {
                                RightPlaneOneHoleCorrectionMomentVector = -1 * CorVectHoleTwo;
                                RightPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;
                            }

                            RightPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                            NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAxialHoleRotorRadius);
                            RightPlaneOneHoleHoleOneDepth = drHole.Depth;
                            // Calculation section for determing the amount of cylinder and cone for the heavy metal
                            if (SubMass)
                            {
                                cylTwoLength.ModelUnitsValue = 0.0;
                                plugTwoLength.ModelUnitsValue = 0.0;
                            }
                            else
                            {
                                cylTwoLength.ModelUnitsValue = drHole.CylDepth;
                                if (drHole.FillType == HoleFillTypes.TotalVolume)
                                {
                                    if (drHole.Orientation == HoleOrientations.Radial)
                                        plugTwoLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                    else
                                        plugTwoLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                                }
                                else
                                    plugTwoLength.ModelUnitsValue = 0.0;
                                logger.Debug("Right HoleOne Cyl Length = {0}", cylTwoLength);
                                logger.Debug("Right HoleOne Cone Length = {0}", plugTwoLength);
                            }
                            RightPlaneOneHoleHoleOneSlugCylinderLen = cylTwoLength.Clone();
                            RightPlaneOneHoleHoleOneSlugConeLen = plugTwoLength.Clone();
                            break;
                        case CorrectionPlanes.StaticBalance:
                            if (SubMass)
                            {
                                StaticBalanceOneHoleCorrectionMomentVector = CorVectHoleTwo;
                                StaticBalanceOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                            }
                            else
                            {
                                StaticBalanceOneHoleCorrectionMomentVector = -1 * CorVectHoleTwo;
                                StaticBalanceOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;

                            }
                            StaticBalanceOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                            NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
                            StaticBalanceOneHoleHoleOneDepth = drHole.Depth;
                            // Calculation section for determing the amount of cylinder and cone for the heavy metal
                            if (SubMass)
                            {
                                cylOneLength.ModelUnitsValue = 0.0;
                                plugOneLength.ModelUnitsValue = 0.0;
                            }
                            else
                            {
                                cylOneLength.ModelUnitsValue = drHole.CylDepth;
                                if (drHole.FillType == HoleFillTypes.TotalVolume)
                                {
                                    if (drHole.Orientation == HoleOrientations.Radial)
                                        plugOneLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                    else
                                        plugOneLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                                }
                                else
                                    plugOneLength.ModelUnitsValue = 0.0;
                                logger.Debug("Right HoleOne Cyl Length = {0}", cylOneLength);
                                logger.Debug("Right HoleOne Cone Length = {0}", plugOneLength);
                            }
                            StaticBalanceOneHoleHoleOneSlugCylinderLen = cylOneLength.Clone();
                            StaticBalanceOneHoleHoleOneSlugConeLen = plugOneLength.Clone();
                            break;
                    }
            }
            else // this is an axial radius hole
            {
                // The largest radius at which an axial hole still keeps the wall. Example:
                // physical radius 3.0, wall 0.1 and drill diameter 0.5 give 3.0 - 0.1 - 0.25 =
                // 2.65.
                maxHoleRadialThickness = rotor.PhysicalRadius.ModelUnitsValue - drHole.MinWallThickness.ModelUnitsValue - (drill.Diameter.ModelUnitsValue / 2);
                if (CorrectionRadius > maxHoleRadialThickness)
                {
                    logger.Warn("{0} Static Balance correction radius too large for Rotor, drill & wall thickness combination; using reduced value of {1}.",
                        PlaneName, maxHoleRadialThickness);
                    CorrectionRadius = maxHoleRadialThickness;
                    // Both the local and the rotor's radius are reduced before
                    // SetAxialDepthFromMoment runs. The depth, magnitude and stored axial radius
                    // then all use the same clamped value.
                    drHole.Rotor.CorrectionRadius = maxHoleRadialThickness;
                    WarningFlag = true;
                }
                // Calculate new Hole Depth

                // Use the calculation of the distance in radians and then use the distance to calculate depth with inverse theta to distance functions
                HoleDepth = CorVect.MomentUnit.ModelUnitsValue / Math.Cos(DeltaAngle);
                if (!SubMass) HoleDepth *= -1;   // Reverse the sign to get a positive answer if this is an add mass hole depth
                drHole.SetAxialDepthFromMoment(HoleDepth);
                logger.Debug("Hole Drill Depth = {0} {1}",
                       VM.LengthViewUnitsFromModelUnits(drHole.Depth.ModelUnitsValue),
                       VM.VMLengthViewUnitsSymbol);

                // correction moment is new corrective moment is made by NewAddHolesPercentHeavierThanReq * req hole mass, not UB mass to be corrected
                FilledHoleMom.SetPolarValue(drHole.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, drHole.RotorAngle);

                CorVectHoleTwo = FilledHoleMom * -1;

                // Axial holes run through the rotor thickness, so the cylinder depth is checked
                // against thickness instead of radius.
                if (drHole.CylDepth > rotor.Thickness.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would need to be deeper than rotor physical Thickness.",PlaneName); // No way to adjust this error.
                    WarningFlag = true;
                }
                if (drHole.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than drill bit's max depth.",PlaneName); // No way to adjust this error.
                    WarningFlag = true;
                }
                if (drHole.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than the Operator set drill max depth.",PlaneName); // No way to adjust this error.
                    WarningFlag = true;
                }
                // Although this warning is on we still will write out a solution.
                if (!SubMass && drHole.CylDepth < minPlugThickness)
                {
                    logger.Info("Caution: The solution requires a thin Heavy metal slug."); // if theoretically correct, try to calculate a plug
                }

                // For axial holes the magnitude is overwritten with mass removed times
                // CorrectionRadius. That radius may already be reduced above. Example: 0.02 mass
                // at radius 2.65 gives 0.053.
                CorVectHoleTwo.Magnitude = drHole.MassRemoved.ModelUnitsValue * (CorrectionRadius);

                // A failed sector or wall test is recorded but does not stop the outputs from
                // being written.
                if (!AxialHoleWithinSector(drHole, CorrectionRadius, PlaneName))
                {
                    logger.Warn("{0} Correction hole out of Rotor sector bounds or does not meet wall tolerance.",PlaneName);
                    // Don't exit, use previous values.
                    WarningFlag = true;
                }
 

                switch (Plane)
                {
                    case CorrectionPlanes.LeftPlane:
                        LeftPlaneOneHoleCorrectionMomentVector = CorVectHoleTwo;
                        if (SubMass)
                            LeftPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                        else
                            LeftPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;
                        // Unlike the radial branch, axial holes store the radius actually used,
                        // which may be the reduced one.
                        LeftPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                        NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
                        LeftPlaneOneHoleHoleOneDepth = drHole.Depth;
                        logger.Debug("Left HoleOne LeftPlaneOneHoleCorrectionMomentVector = {0}", LeftPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                        logger.Debug("Left HoleOne angle = {0}", RadiansToDegrees(LeftPlaneOneHoleHoleOneAngleOutput));
                        logger.Debug("Left HoleOne axial radius = {0}", LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
                        logger.Debug("Left HoleOne Depth = {0}", LeftPlaneOneHoleHoleOneDepth);
                        // Calculation section for determing the amount of cylinder and cone for the heavy metal
                        if (SubMass)
                        {
                            cylOneLength.ModelUnitsValue = 0.0;
                            plugOneLength.ModelUnitsValue = 0.0;
                        }
                        else
                        {
                            cylOneLength.ModelUnitsValue = drHole.CylDepth;
                            if (drHole.FillType == HoleFillTypes.TotalVolume)
                            {
                                if (drHole.Orientation == HoleOrientations.Radial)
                                    plugOneLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                else
                                    plugOneLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                            }
                            else
                                plugOneLength.ModelUnitsValue = 0.0;
                            logger.Debug("Left HoleOne Cyl Length = {0}", cylOneLength);
                            logger.Debug("Left HoleOne Cone Length = {0}", plugOneLength);
                        }
                        LeftPlaneOneHoleHoleOneSlugCylinderLen = cylOneLength.Clone();
                        LeftPlaneOneHoleHoleOneSlugConeLen = plugOneLength.Clone();

                        break;
                    case CorrectionPlanes.RightPlane:
                        RightPlaneOneHoleCorrectionMomentVector = CorVectHoleTwo;
                        if (SubMass)
                            RightPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                        else
                            RightPlaneOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;

                        RightPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                        NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAxialHoleRotorRadius);
                        RightPlaneOneHoleHoleOneDepth = drHole.Depth;
                        logger.Debug("Right HoleOne LeftPlaneOneHoleCorrectionMomentVector = {0}", RightPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                        logger.Debug("Right HoleOne angle = {0}", RadiansToDegrees(RightPlaneOneHoleHoleOneAngleOutput));
                        logger.Debug("Right HoleOne axial radius = {0}", RightPlaneOneHoleHoleOneAxialHoleRotorRadius);
                        logger.Debug("Right HoleOne Depth = {0}", RightPlaneOneHoleHoleOneDepth);
                        // Calculation section for determing the amount of cylinder and cone for the heavy metal
                        if (SubMass)
                        {
                            cylTwoLength.ModelUnitsValue = 0.0;
                            plugTwoLength.ModelUnitsValue = 0.0;
                        }
                        else
                        {
                            cylTwoLength.ModelUnitsValue = drHole.CylDepth;
                            if (drHole.FillType == HoleFillTypes.TotalVolume)
                            {
                                if (drHole.Orientation == HoleOrientations.Radial)
                                    plugTwoLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                else
                                    plugTwoLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                            }
                            else
                                plugTwoLength.ModelUnitsValue = 0.0;
                            logger.Debug("Right HoleOne Cyl Length = {0}", cylTwoLength);
                            logger.Debug("Right HoleOne Cone Length = {0}", plugTwoLength);
                        }
                        RightPlaneOneHoleHoleOneSlugCylinderLen = cylTwoLength.Clone();
                        RightPlaneOneHoleHoleOneSlugConeLen = plugTwoLength.Clone();

                        break;
                    case CorrectionPlanes.StaticBalance:
                        StaticBalanceOneHoleCorrectionMomentVector = CorVectHoleTwo;
                        if (SubMass)
                            StaticBalanceOneHoleHoleOneAngleOutput = (CorVectHoleTwo * -1).Angle;   // Flip the Holes Angle to the opposite side to make the hole.
                        else
                            StaticBalanceOneHoleHoleOneAngleOutput = (CorVectHoleTwo).Angle;
                        
                        StaticBalanceOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                        NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
                        StaticBalanceOneHoleHoleOneDepth = drHole.Depth;
                        logger.Debug("StaticBalance HoleOne LeftPlaneOneHoleCorrectionMomentVector = {0}", StaticBalanceOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                        logger.Debug("StaticBalance HoleOne angle = {0}", RadiansToDegrees(StaticBalanceOneHoleHoleOneAngleOutput));
                        logger.Debug("StaticBalance HoleOne axial radius = {0}", StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
                        logger.Debug("StaticBalance HoleOne Depth = {0}", StaticBalanceOneHoleHoleOneDepth);
                        // Calculation section for determing the amount of cylinder and cone for the heavy metal
                        if (SubMass)
                        {
                            cylTwoLength.ModelUnitsValue = 0.0;
                            plugTwoLength.ModelUnitsValue = 0.0;
                        }
                        else
                        {
                            cylTwoLength.ModelUnitsValue = drHole.CylDepth;
                            if (drHole.FillType == HoleFillTypes.TotalVolume)
                            {
                                if (drHole.Orientation == HoleOrientations.Radial)
                                    plugTwoLength.ModelUnitsValue = drHole.ConeHeight; // Can't make cone length greater than rotor thickness.
                                else
                                    plugTwoLength.ModelUnitsValue = Math.Min(drHole.Rotor.Thickness.ModelUnitsValue - drHole.CylDepth, drHole.ConeHeight);
                            }
                            else
                                plugTwoLength.ModelUnitsValue = 0.0;
                            logger.Debug("StaticBalance HoleOne Cyl Length = {0}", cylTwoLength);
                            logger.Debug("StaticBalance HoleOne Cone Length = {0}", plugTwoLength);
                        }
                        StaticBalanceOneHoleHoleOneSlugCylinderLen = cylTwoLength.Clone();
                        StaticBalanceOneHoleHoleOneSlugConeLen = plugTwoLength.Clone();
                        break;
                }
            }
            logger.Debug("One hole pattern");
            // The shared pattern list is cleared and refilled on every call. Each plane stores its
            // own copy, so the next Clear does not empty a stored list.
            _correctionHolePattern.Clear();
            _correctionHolePattern.Add(drHole);
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    LeftPlaneOneHoleCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                    break;
                case CorrectionPlanes.RightPlane:
                    RightPlaneOneHoleCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                    break;
                case CorrectionPlanes.StaticBalance:
                    StaticBalanceOneHoleCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                    break;
            }

            if(holeDirection==HoleOrientations.Radial)
            {
                // This runs after drHole went into the stored list. Any in-place change these
                // checks make to drHole is therefore visible through that list as well.
                if (!RadialHoleClearanceAtThetaToAngleDistanceOK(true, drHole)) // gets changes in place
                {
                    logger.Warn("{0} Lower angle radial correction hole does not meet wall thickness settings",PlaneName);
                    WarningFlag = true;

                }
                if (!RadialHoleClearanceAtThetaToAngleDistanceOK(false, drHole)) // gets changes in place
                {
                    logger.Warn("{0} Upper angle radial correction hole does not meet wall thickness settings",PlaneName);
                    WarningFlag = true;

                }
            }
            // WarningFlag only changes the summary message. Outputs and hole lists have already
            // been written either way.
            if (WarningFlag)
                logger.Info("{0} one hole pattern solution needs refinement, adjust parameters.",PlaneName);
            else
                logger.Info("{0} one hole pattern has a good solution",PlaneName);
            // Still print solution even with warnings, can give partial answer, see specific error message for details.
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    logger.Debug("UB vector = {0}", CorVect.ToStringPolarDegrees());
                    logger.Debug("UB Correction vector = {0}", LeftPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                    // The prediction adds the correction to the targeted moment. A good solution
                    // should bring it close to zero.
                    logger.Debug("UB Prediction = {0}", (CorVect + LeftPlaneOneHoleCorrectionMomentVector).ToStringPolarDegrees());
                    break;
                case CorrectionPlanes.RightPlane:
                    logger.Debug("UB vector = {0}", CorVect.ToStringPolarDegrees());
                    logger.Debug("UB Correction vector = {0}", RightPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                    logger.Debug("UB Prediction = {0}", (CorVect + RightPlaneOneHoleCorrectionMomentVector).ToStringPolarDegrees());

                    break;
                case CorrectionPlanes.StaticBalance:
                    logger.Debug("UB vector = {0}", CorVect.ToStringPolarDegrees());
                    logger.Debug("UB Correction vector = {0}", StaticBalanceOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                    logger.Debug("UB Prediction = {0}", (CorVect + StaticBalanceOneHoleCorrectionMomentVector).ToStringPolarDegrees());
                    break;
            }

            logger.Debug("Done calculating {0} {1}  Mass One Hole pattern solution...", PlaneName, SubAdd);
            logger.Debug("");
        }
        #endregion Old Method
        #endregion One Hole Assist Functions



    }
}
