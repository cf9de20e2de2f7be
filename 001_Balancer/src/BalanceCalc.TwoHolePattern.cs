/*
 * Works out a two-hole correction for one balancing plane. It scales that plane's unbalance
 * moment, splits it into two forces along two operator-given hole angles, sizes each hole's depth
 * from its share, and publishes angles, depths, moment vectors and slug lengths into the plane's
 * bound properties. Control runs from a guard on the shared calculations-disabled flag, through
 * plane selection and angle checks, into a radial or an axial branch; the two branches differ in
 * their depth limits and in how the published vectors are formed. Early returns leave earlier
 * outputs untouched, while most other failed checks only set AngleClose, which changes the closing
 * log message but not what gets published. The shared _correctionHolePattern list is cleared and
 * refilled on each full run, then copied into the chosen plane's own hole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using PhysicsUnits;

using Balancer.Legacy;
using Balancer.ViewModel;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Determines two hole correction pattern as offset 
        /// angles each side of the UB angle and the magnitude of the
        /// force correction required
        /// </summary>
        /// <param name="SubMass">if true then subtract mass, otherwise add "Slug" mass</param>
        /// <param name="Plane">correction plane to calculate the pattern for</param>
        private void CalculateCorrectionTwoHolesPattern(bool SubMass, CorrectionPlanes Plane)
        {
            // Set by checks that find the solution unusable but let the run go on. It is read only
            // at the very end to choose between the refine message and the good-solution message,
            // so outputs are published whether it is set or not.
            bool AngleClose = false;

            // Angle and force solver variables
            double holeOneAngle = 0;
            double holeTwoAngle = 0;
            // Solver magnitudes for each hole, always stored as absolute values; the direction of
            // each correction comes from the hole angle and from the SubMass sign flip, never from
            // the sign of these numbers.
            double holeOneForce = 0;
            double holeTwoForce = 0;

            // signed angles between the UB vector and each hole
            double oldHoleOneAngle = 0;
            // Both offsets feed the quadrant checks and also the force formulas, where each force
            // depends on both offsets at once, so changing either hole angle changes both forces.
            double oldHoleTwoAngle = 0;

            // working variables
            DrilledHole HoleOne;
            DrilledHole HoleTwo;
            // Both holes share this one drill, so their diameter, hole clearance and depth limits
            // are always the same.
            Drill drill;

            // First built from the solver force; in the radial branch they are rebuilt from each
            // sized hole's own net moment before publishing, while the axial branch publishes the
            // solver vectors.
            UnitsVector2D HoleOneLocalCorrection = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
            UnitsVector2D HoleTwoLocalCorrection = new UnitsVector2D(UnitsVector2D.VectorType.Moment);

            // Used only in log and warning text to tell the planes apart.
            string CorrectionLocationName;
            Legacy.Rotor rotor;
            HoleOrientations orientation;
                        
            // save values of Plane correction radius
            double CorrectionRadiusValue;
            // Only set in the axial branch, where it caps CorrectionRadiusValue.
            double MaxCorrectionRadiusValue = 0;

            // Scaled copy of the plane's unbalance moment; its angle fixes which side the holes
            // must lie on and its magnitude is what the two holes together must supply.
            UnitsVector2D TempCorrection = new UnitsVector2D(UnitsVector2D.VectorType.Moment);

            // Workspace for Hole One & Two Temp lengths
            PhysicsUnits.Length tempHoleOneCylLen = new PhysicsUnits.Length();
            // Each plane case writes only its own scratch set: the unsuffixed set for the left
            // plane, the R set for the right plane and the S set for static balance, and each
            // published slug length is taken from them through Clone().
            PhysicsUnits.Length tempHoleOneConeLen = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoCylLen = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoConeLen = new PhysicsUnits.Length();

            PhysicsUnits.Length tempHoleOneCylLenR = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleOneConeLenR = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoCylLenR = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoConeLenR = new PhysicsUnits.Length();

            PhysicsUnits.Length tempHoleOneCylLenS = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleOneConeLenS = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoCylLenS = new PhysicsUnits.Length();
            PhysicsUnits.Length tempHoleTwoConeLenS = new PhysicsUnits.Length();

            // Either Sub or Add; used only in log text.
            string AddSubstring;
            // Minimum allowable hole depth
            double HoleDepthMin = 0.0065;

            // don't bother if Calculations are disabled
            lock (Legacy.Measurement.CalculationsLock)
            {
                // Only the read of MEAS.CalculationsDisabled is held under
                // Legacy.Measurement.CalculationsLock; the rest of the method runs outside the
                // lock. A disabled state returns before any output or the shared hole list is
                // touched.
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateCorrectionTwoHolesPattern Calculations disabled return.");
                    return;
                }
            }

            // determine drill
            if (SubMass)
            {
                AddSubstring = "Sub";
                // Mass removal drills with the main model drill.
                drill = MODEL.DRILL;
            }
            else
            {
                AddSubstring = "Add";
                // Adding mass sizes the holes with the slug drill instead.
                drill = MODEL.SLUG.SlugDrill;
                // Overwrites the slug drill's hole clearance with the main drill's on every
                // add-mass run, writing into the model's slug drill itself. Both holes later take
                // their minimum wall thickness from this clearance, so both modes end up using the
                // main drill's value.
                drill.DrillHoleClearance.ModelUnitsValue = MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
            }
            // Picks the rotor, hole orientation, scaled UB vector, the two input hole angles and
            // the correction radius for the requested plane; everything after this point works on
            // these locals only.
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    {
                        CorrectionLocationName = "Left Plane";
                        rotor = LeftPlaneRotor;
                        orientation = LeftPlaneHoleOrientation;
                        // Example: with UBCorrectionPercentage at 90, removal uses 0.9 of the
                        // left-plane moment while adding uses 1 + (1 − 0.9) = 1.1 of it; at 100
                        // both factors are exactly 1.
                        if (SubMass) TempCorrection = (UBCorrectionPercentage / 100) * LeftPlaneMomentVector;      // Apply UB%
                        else TempCorrection = (1 + (1 - UBCorrectionPercentage / 100)) * LeftPlaneMomentVector;     // Apply AB% as a multiplier of (1 + something) * UB

                        // The two hole angles come straight from operator inputs. The solver only
                        // sizes the holes; it never moves these angles, and they become the holes'
                        // RotorAngle values unchanged.
                        holeOneAngle = LeftTwoHoleHoleOneInputAngle;
                        holeTwoAngle = LeftTwoHoleHoleTwoInputAngle;
                        // Model-unit radius; in the axial branch it may later be lowered to the
                        // largest radius the rotor, drill and wall allow.
                        CorrectionRadiusValue = LeftPlaneCorrectionRadius.ModelUnitsValue;
                        break;
                    }

                case CorrectionPlanes.RightPlane:
                    {
                        CorrectionLocationName = "Right Plane";
                        rotor = RightPlaneRotor;
                        orientation = RightPlaneHoleOrientation;
                        // Same scaling as the left plane, applied to the right-plane moment.
                        if (SubMass) TempCorrection = (UBCorrectionPercentage / 100) * RightPlaneMomentVector;       // Apply UB%
                        else TempCorrection = (1 + (1 - UBCorrectionPercentage / 100)) * RightPlaneMomentVector;    // Apply AB% as a multiplier of (1 + something) * UB

                        holeOneAngle = RightTwoHoleHoleOneInputAngle;
                        holeTwoAngle = RightTwoHoleHoleTwoInputAngle;
                        CorrectionRadiusValue = RightPlaneCorrectionRadius.ModelUnitsValue;
                        break;
                    }
                case CorrectionPlanes.StaticBalance:
                    {
                        CorrectionLocationName = "Static Balance";
                        rotor = StaticBalanceRotor;
                        orientation = StaticBalanceHoleOrientation;
                        // Static balance uses the whole-rotor UnbalanceMomentVector rather than a
                        // plane moment.
                        if (SubMass) TempCorrection = (UBCorrectionPercentage / 100) * UnbalanceMomentVector;       // Apply UB%
                        else TempCorrection = (1 + (1 - UBCorrectionPercentage / 100)) * UnbalanceMomentVector;    // Apply AB% as a multiplier of (1 + something) * UB

                        holeOneAngle = StaticBalanceTwoHoleHoleOneInputAngle;
                        holeTwoAngle = StaticBalanceTwoHoleHoleTwoInputAngle;
                        CorrectionRadiusValue = StaticUnbalanceCorrectionRadius.ModelUnitsValue;
                        break;
                    }
                default:
                    {
                        // An unknown plane leaves rotor and TempCorrection null but sets both
                        // angles to 0, so the equal-angle test below catches it and neither null
                        // value is ever dereferenced.
                        CorrectionLocationName = "BAD PLANE NAME";
                        rotor = null;
                        orientation = HoleOrientations.Radial;
                        TempCorrection = null;
                        holeOneAngle = 0;
                        holeTwoAngle = 0;
                        CorrectionRadiusValue = 0;
                        logger.Error("Bad Plane Name in CalculateCorrectionTwoHolesPattern");
                        break;
                    }
            }

            logger.Info("Calculating new {0} {1} Mass two Hole pattern solution...", CorrectionLocationName, AddSubstring);

            // exit if input angles are the same
            if (holeOneAngle == holeTwoAngle)
            {
                // Equal angles would make both force formulas divide by zero, since with equal
                // offsets sin a / tan a − cos a is 0. This case skips all checking, solving and
                // publishing, so the plane's outputs and the shared hole list keep whatever an
                // earlier run left.
                logger.Warn("No Solution: {0} Hole One Angle = Hole Two Angle, change one of the angle inputs.", CorrectionLocationName);
                AngleClose = true;
            }
            else
            {
                // exit if the plane's UB (TempCorrection keeps its angle) is out of its rotor's range for SubMass, or of the
                // opposite range for AddMass
                if (!(SubMass ? VectorWithinSector(TempCorrection.Angle, rotor.StartAngle, rotor.EndAngle)
                              : VectorWithinSector(TempCorrection.Angle, NPA(rotor.StartAngle + Math.PI), NPA(rotor.EndAngle + Math.PI))))
                {
                    // Removal needs the UB angle inside the rotor's StartAngle to EndAngle sector;
                    // adding needs it inside that sector turned by half a turn. Example: a sector
                    // from 0° to 90° accepts a removal UB at 45° and an add-mass UB at 225°. A
                    // failure returns before any hole is built.
                    logger.Warn("No {0} Mass solution with current UB vector angle", AddSubstring);
                    return;
                }
                // Both holes get the same orientation, drill and rotor. Their minimum wall
                // thickness is the drill's hole clearance, which in add-mass mode was just copied
                // from the main drill.
                HoleOne = new DrilledHole(orientation, drill, rotor, VM);
                HoleOne.MinWallThickness.ModelUnitsValue = drill.DrillHoleClearance.ModelUnitsValue;
                HoleOne.RotorAngle = holeOneAngle;
                // Removed holes stay empty. For add-mass the slug fill type maps onto the hole
                // fill type, and a slug fill type matching neither case leaves FillType as the
                // DrilledHole constructor set it.
                if (SubMass) HoleOne.FillType = HoleFillTypes.NoFill;
                else
                {
                    // determine fill type
                    if (MODEL.SLUG.SlugFillType == HMFillTypes.CylinderVolume) HoleOne.FillType = HoleFillTypes.CylinderVolume;
                    if (MODEL.SLUG.SlugFillType == HMFillTypes.TotalVolume) HoleOne.FillType = HoleFillTypes.TotalVolume;
                }


                // The correction radius is written through the hole's Rotor before any depth is
                // computed, since the depth routines below run after it.
                HoleOne.Rotor.CorrectionRadius = CorrectionRadiusValue;

                // Hole two is set up exactly like hole one, differing only in its rotor angle.
                HoleTwo = new DrilledHole(orientation, drill, rotor, VM);
                HoleTwo.MinWallThickness.ModelUnitsValue = drill.DrillHoleClearance.ModelUnitsValue;
                HoleTwo.RotorAngle = holeTwoAngle;
                if (SubMass) HoleTwo.FillType = HoleFillTypes.NoFill;
                else
                {
                    // determine fill type
                    if (MODEL.SLUG.SlugFillType == HMFillTypes.CylinderVolume) HoleTwo.FillType = HoleFillTypes.CylinderVolume;
                    if (MODEL.SLUG.SlugFillType == HMFillTypes.TotalVolume) HoleTwo.FillType = HoleFillTypes.TotalVolume;
                }

                HoleTwo.Rotor.CorrectionRadius = CorrectionRadiusValue;

                // Hole one's drill diameter stands for both holes because they share the drill;
                // right after this, input validation is run on hole one only, and a failure
                // returns with nothing published.
                logger.Debug("hole 1&2 diam = {0:F3}", ViewUnits.ToView(HoleOne.Drill.Diameter.ModelUnitsValue, units.LengthViewUnit));

                // confirm holes are good
                if (ValidInputParameters(HoleOne, drill, CorrectionLocationName) == false) return;

                // figure out actual distance from each hole to preferred angle in Cartesian coordinates
                // rotor angle is easy to get

                if (SubMass)    // must be within +- 90 degrees
                {
                    // Removal accepts a hole up to 90° either side of the UB. A hole past 90° only
                    // sets AngleClose and solving goes on, while a hole inside the 89° to 91° band
                    // returns at once. Example: UB at 0° and hole one at 120° gives an offset of
                    // magnitude 120°, which is flagged; a hole at 90.5° returns.
                    oldHoleOneAngle = SignedDeltaAngle(TempCorrection.Angle, holeOneAngle);
                    if (Math.Abs(oldHoleOneAngle) > Math.PI / 2)
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 1 > 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (Math.Abs(oldHoleOneAngle) > (Math.PI / 2 - DegreesToRadians(1)) && Math.Abs(oldHoleOneAngle) < (Math.PI / 2 + DegreesToRadians(1)))
                    {
                        // Returning here skips all publishing, so the plane's outputs keep
                        // whatever an earlier run left there.
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 1 = 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                        return;
                    }

                    // Hole two gets the same two tests after hole one's, so when both holes sit
                    // near 90° the return for hole one comes first.
                    oldHoleTwoAngle = SignedDeltaAngle(TempCorrection.Angle, holeTwoAngle);
                    if (Math.Abs(oldHoleTwoAngle) > Math.PI / 2)
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 2 > 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (Math.Abs(oldHoleTwoAngle) > (Math.PI / 2 - DegreesToRadians(1)) && Math.Abs(oldHoleTwoAngle) < (Math.PI / 2 + DegreesToRadians(1)))
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 2 = 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                        return;
                    }
                }
                else        // must be outside +- 90 degrees
                {
                    // Adding mass reverses the rule: each hole must lie more than 90° from the UB.
                    // Example: UB at 0°, a hole at 150° passes and a hole at 60° is flagged, while
                    // a hole in the 89° to 91° band still returns early.
                    oldHoleOneAngle = SignedDeltaAngle(TempCorrection.Angle, holeOneAngle);
                    if (Math.Abs(oldHoleOneAngle) < Math.PI / 2)
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 1 < 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (Math.Abs(oldHoleOneAngle) > (Math.PI / 2 - DegreesToRadians(1)) && Math.Abs(oldHoleOneAngle) < (Math.PI / 2 + DegreesToRadians(1)))
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 1 = 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                        return;
                    }

                    // Same pair of add-mass tests for hole two, in the same order as for hole one.
                    oldHoleTwoAngle = SignedDeltaAngle(TempCorrection.Angle, holeTwoAngle);
                    if (Math.Abs(oldHoleTwoAngle) < Math.PI / 2)
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 2 <= 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (Math.Abs(oldHoleTwoAngle) > (Math.PI / 2 - DegreesToRadians(1)) && Math.Abs(oldHoleTwoAngle) < (Math.PI / 2 + DegreesToRadians(1)))
                    {
                        logger.Warn("No Solution: {0} Angle between UnBalance and correction hole 2 = 90 degrees.", CorrectionLocationName);
                        AngleClose = true;
                        return;
                    }
                }

                // Solve force vector correction and modify each hole's angle using principles of vectors.
                // positional changes are negated if solving a subtraction of mass solution.
                // Force magnitude calc below is a multiplication of the axial length to correct the UB
                // from a unit value. The 1 * cancels out some sign errors doing it this way.

                holeOneForce = -1 * TempCorrection.MomentUnit.ModelUnitsValue / (Math.Sin(oldHoleOneAngle) / Math.Tan(oldHoleTwoAngle) - Math.Cos(oldHoleOneAngle));
                // The absolute value drops the formula's sign; the hole angle alone gives the
                // direction of the correction.
                holeOneForce = Math.Abs(holeOneForce);
                HoleOneLocalCorrection.SetPolarValue(holeOneForce, holeOneAngle);
                // For removal the correction is turned half a turn from the hole angle, while
                // add-mass keeps it along the hole.
                if (SubMass) HoleOneLocalCorrection *= -1;

                // Hole two uses the same formula with the two offsets swapped; in the ±30° example
                // it also gets 5.774.
                holeTwoForce = -1 * TempCorrection.MomentUnit.ModelUnitsValue / (Math.Sin(oldHoleTwoAngle) / Math.Tan(oldHoleOneAngle) - Math.Cos(oldHoleTwoAngle));
                holeTwoForce = Math.Abs(holeTwoForce);
                HoleTwoLocalCorrection.SetPolarValue(holeTwoForce, holeTwoAngle);
                if (SubMass) HoleTwoLocalCorrection *= -1;

                // determine depths
                logger.Debug("hole direction = {0}", HoleOne.Orientation);
                // Radial holes are sized with depth limits tied to the rotor radius; every other
                // orientation takes the axial branch, limited by rotor thickness. A rotor thinner
                // than the drill diameter plus two wall thicknesses only logs a caution and does
                // not set AngleClose.
                if (orientation == HoleOrientations.Radial)
                {
                    // check hole radial depth is not thinner than hole diameter: 
                    if (HoleOne.Rotor.Thickness.ModelUnitsValue < drill.Diameter.ModelUnitsValue + (2 * HoleOne.MinWallThickness.ModelUnitsValue)) 
                        logger.Warn("Caution: The {0} Rotor is too thin for the selected drill... ", CorrectionLocationName);

                    // Depth comes from the solver magnitude; it has to be set before the depth
                    // checks and before FilledHoleNetMoment is read below.
                    HoleOne.SetRadialDepthFromMoment(HoleOneLocalCorrection.MomentUnit.ModelUnitsValue);

                    logger.Debug("hole 1 depth = {0}", ViewUnits.ToView(HoleOne.Depth.ModelUnitsValue, units.LengthViewUnit));

                    // Each depth limit only flags the run: the depth stays as computed and is
                    // still published. Example: physical radius 40 and wall 2 allow depths up to
                    // 38 in the same units; the operator limit and the drill bit limit are tested
                    // separately.
                    if (HoleOne.Depth.ModelUnitsValue > rotor.PhysicalRadius.ModelUnitsValue - HoleOne.MinWallThickness.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would be deeper than rotor physical radius.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleOne.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would be deeper than operator max depth for drill.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleOne.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would be deeper than the drill bit can drill.", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // Hole two is sized and checked against the same three limits as hole one.
                    HoleTwo.SetRadialDepthFromMoment(HoleTwoLocalCorrection.MomentUnit.ModelUnitsValue);

                    logger.Debug("hole 2 depth = {0}", ViewUnits.ToView(HoleTwo.Depth.ModelUnitsValue, units.LengthViewUnit));

                    if (HoleTwo.Depth.ModelUnitsValue > rotor.PhysicalRadius.ModelUnitsValue - HoleTwo.MinWallThickness.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would be deeper than rotor physical radius.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleTwo.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would be deeper than operator max depth for drill.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleTwo.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would be deeper than operator max depth for drill.", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // get new torque vectors
                    HoleOneLocalCorrection.SetPolarValue(HoleOne.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, HoleOne.RotorAngle);
                    // The published vectors are rebuilt from each hole's FilledHoleNetMoment at
                    // its rotor angle, so they show what the sized hole gives rather than the
                    // solver's request; removal flips them the same way as before, keeping the
                    // direction convention.
                    if (SubMass) HoleOneLocalCorrection *= -1;

                    HoleTwoLocalCorrection.SetPolarValue(HoleTwo.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, HoleTwo.RotorAngle);
                    if (SubMass) HoleTwoLocalCorrection *= -1;

                    // confirm angles are within rotor sector bounds
                    if (VectorWithinSector(HoleOne.RotorAngle, HoleOne.Rotor.StartAngle, HoleOne.Rotor.EndAngle) == false)
                    {
                        // Hole angles are operator inputs, so an angle outside the rotor sector is
                        // only reported here, after the depths have been set.
                        logger.Warn("{0} Correction hole 1 out of Rotor sector bounds", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (VectorWithinSector(HoleTwo.RotorAngle, HoleTwo.Rotor.StartAngle, HoleTwo.Rotor.EndAngle) == false)
                    {
                        logger.Warn("{0} Correction hole 2 out of Rotor sector bounds", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // confirm clearance between holes one and two
                    if (RadialHoleToRadialHoleClearanceOK(HoleOne, HoleTwo) == false)
                    {
                        // A pair that breaks the wall thickness between holes is still published;
                        // only AngleClose records it.
                        logger.Warn("{0} Hole 1 and Hole 2 combination violate wall thickness between the holes", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // Publishes the radial results into the chosen plane's properties; radial
                    // holes have no axial radius, so that value is zeroed.
                    switch (Plane)
                    {
                        case CorrectionPlanes.LeftPlane:
                            {
                                LeftPlaneTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                LeftPlaneTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                // The backing field is written directly, which goes past the
                                // property setter, so the change notification is raised by hand on
                                // the next line.
                                _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                // Depth is published before the slug lengths are worked out below.
                                LeftPlaneTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("Left TwoHole HoleOne LeftPlaneTwoHoleHoleOneCorrectionMomentVector = {0}", LeftPlaneTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Left TwoHole HoleOne angle = {0}", RadiansToDegrees(LeftPlaneTwoHoleHoleOneAngleOutput));
                                logger.Debug("Left TwoHole HoleOne axial radius = {0}", _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("Left TwoHole HoleOne Depth = {0}", LeftPlaneTwoHoleHoleOneDepth);

                                // Removal leaves no slug, so both lengths are zero. For add-mass
                                // the cylinder length is the hole's CylDepth; the cone length
                                // counts only with TotalVolume fill, using the full ConeHeight for
                                // radial holes and otherwise capping it by the rotor thickness
                                // left below the cylinder. Example: thickness 10, CylDepth 8,
                                // ConeHeight 3 give a cone length of 2.
                                if (SubMass)
                                {
                                    tempHoleOneCylLen.ModelUnitsValue = 0;
                                    tempHoleOneConeLen.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLen.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLen.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLen.ModelUnitsValue = Math.Min(HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth, HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLen.ModelUnitsValue = 0;
                                    logger.Debug("Left HoleOne Cyl Length = {0}", tempHoleOneCylLen);
                                    logger.Debug("Left HoleOne Cone Length = {0}", tempHoleOneConeLen);
                                }
                                // The published lengths are taken through Clone() rather than
                                // handing out the scratch objects themselves.
                                LeftPlaneTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLen.Clone();
                                LeftPlaneTwoHoleHoleOneSlugConeLen = tempHoleOneConeLen.Clone();

                                // Hole two is published with the same steps as hole one.
                                LeftPlaneTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                LeftPlaneTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                LeftPlaneTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("Left TwoHole HoleTwo LeftPlaneTwoHoleHoleTwoCorrectionMomentVector = {0}", LeftPlaneTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Left TwoHole HoleTwo angle = {0}", RadiansToDegrees(LeftPlaneTwoHoleHoleTwoAngleOutput));
                                logger.Debug("Left TwoHole HoleTwo axial radius = {0}", _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("Left TwoHole HoleTwo Depth = {0}", LeftPlaneTwoHoleHoleTwoDepth);

                                // Same slug-length rule as hole one, applied to hole two.
                                if (SubMass)
                                {
                                    tempHoleTwoCylLen.ModelUnitsValue = 0;
                                    tempHoleTwoConeLen.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLen.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLen.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLen.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLen.ModelUnitsValue = 0;
                                    logger.Debug("Left HoleTwo Cyl Length = {0}", tempHoleTwoCylLen);
                                    logger.Debug("Left HoleTwo Cone Length = {0}", tempHoleTwoConeLen);
                                }
                                LeftPlaneTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLen.Clone();
                                LeftPlaneTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLen.Clone();

                                break;
                            }
                        case CorrectionPlanes.RightPlane:
                            {
                                // Same publishing as the left plane, written into the right-plane
                                // properties and using the R scratch set.
                                RightPlaneTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                RightPlaneTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                RightPlaneTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("Right TwoHole HoleOne RightPlaneTwoHoleHoleOneCorrectionMomentVector = {0}", RightPlaneTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleOne angle = {0}", RadiansToDegrees(RightPlaneTwoHoleHoleOneAngleOutput));
                                logger.Debug("Right TwoHole HoleOne axial radius = {0}", _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleOne Depth = {0}", RightPlaneTwoHoleHoleOneDepth);

                                // Same slug-length rule as the left plane.
                                if (SubMass)
                                {
                                    tempHoleOneCylLenR.ModelUnitsValue = 0;
                                    tempHoleOneConeLenR.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLenR.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLenR.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLenR.ModelUnitsValue = Math.Min((HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth), HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLenR.ModelUnitsValue = 0;
                                    logger.Debug("Right HoleOne Cyl Length = {0}", tempHoleOneCylLenR);
                                    logger.Debug("Right HoleOne Cone Length = {0}", tempHoleOneConeLenR);
                                }
                                RightPlaneTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLenR.Clone();
                                RightPlaneTwoHoleHoleOneSlugConeLen = tempHoleOneConeLenR.Clone();

                                // Right-plane hole two, handled like hole one.
                                RightPlaneTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                RightPlaneTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                RightPlaneTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("Right TwoHole HoleTwo RightPlaneTwoHoleHoleTwoCorrectionMomentVector = {0}", RightPlaneTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleTwo angle = {0}", RadiansToDegrees(RightPlaneTwoHoleHoleTwoAngleOutput));
                                logger.Debug("Right TwoHole HoleTwo axial radius = {0}", _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleTwo Depth = {0}", RightPlaneTwoHoleHoleTwoDepth);

                                if (SubMass)
                                {
                                    tempHoleTwoCylLenR.ModelUnitsValue = 0;
                                    tempHoleTwoConeLenR.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLenR.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLenR.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLenR.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLenR.ModelUnitsValue = 0;
                                    logger.Debug("Right HoleTwo Cyl Length = {0}", tempHoleTwoCylLenR);
                                    logger.Debug("Right HoleTwo Cone Length = {0}", tempHoleTwoConeLenR);
                                }
                                RightPlaneTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLenR.Clone();
                                RightPlaneTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLenR.Clone();
                                break;
                            }
                        case CorrectionPlanes.StaticBalance:
                            {
                                // Same publishing again for static balance, using the S scratch
                                // set.
                                StaticBalanceTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                StaticBalanceTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                                StaticBalanceTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("Right TwoHole HoleOne StaticBalanceTwoHoleHoleOneCorrectionMomentVector = {0}", StaticBalanceTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleOne angle = {0}", RadiansToDegrees(StaticBalanceTwoHoleHoleOneAngleOutput));
                                logger.Debug("Right TwoHole HoleOne axial radius = {0}", _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleOne Depth = {0}", StaticBalanceTwoHoleHoleOneDepth);

                                // Same slug-length rule as the other planes.
                                if (SubMass)
                                {
                                    tempHoleOneCylLenS.ModelUnitsValue = 0;
                                    tempHoleOneConeLenS.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLenS.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLenS.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLenS.ModelUnitsValue = Math.Min((HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth), HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLenS.ModelUnitsValue = 0;
                                    logger.Debug("Right HoleOne Cyl Length = {0}", tempHoleOneCylLenS);
                                    logger.Debug("Right HoleOne Cone Length = {0}", tempHoleOneConeLenS);
                                }
                                StaticBalanceTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLenS.Clone();
                                StaticBalanceTwoHoleHoleOneSlugConeLen = tempHoleOneConeLenS.Clone();

                                // Static-balance hole two, handled like hole one.
                                StaticBalanceTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                StaticBalanceTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0;
                                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
                                StaticBalanceTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("Right TwoHole HoleTwo StaticBalanceTwoHoleHoleTwoCorrectionMomentVector = {0}", StaticBalanceTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleTwo angle = {0}", RadiansToDegrees(StaticBalanceTwoHoleHoleTwoAngleOutput));
                                logger.Debug("Right TwoHole HoleTwo axial radius = {0}", _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleTwo Depth = {0}", StaticBalanceTwoHoleHoleTwoDepth);

                                if (SubMass)
                                {
                                    tempHoleTwoCylLenS.ModelUnitsValue = 0;
                                    tempHoleTwoConeLenS.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLenS.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLenS.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLenS.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLenS.ModelUnitsValue = 0;
                                    logger.Debug("Right HoleTwo Cyl Length = {0}", tempHoleTwoCylLenS);
                                    logger.Debug("Right HoleTwo Cone Length = {0}", tempHoleTwoConeLenS);
                                }
                                StaticBalanceTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLenS.Clone();
                                StaticBalanceTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLenS.Clone();
                                break;
                            }

                    }

                }
                else        // axial holes
                {
                    // largest correction radius the rotor, drill and wall thickness allow
                    MaxCorrectionRadiusValue = rotor.PhysicalRadius.ModelUnitsValue - HoleOne.MinWallThickness.ModelUnitsValue - drill.Diameter.ModelUnitsValue / 2;

                    // Example: physical radius 50, wall 2 and drill diameter 10 give a maximum of
                    // 50 − 2 − 5 = 43. A requested 45 is lowered to 43, written into both holes'
                    // rotors and flagged, and the lowered value is what later gets published as
                    // the axial radius and used in the sector check.
                    if (CorrectionRadiusValue > MaxCorrectionRadiusValue) 
                    {
                        logger.Warn("{0} Static Balance correction radius too large for Rotor, drill & wall thickness combination; using reduced value of {1}.", CorrectionLocationName, MaxCorrectionRadiusValue);

                        CorrectionRadiusValue = MaxCorrectionRadiusValue;
                        HoleOne.Rotor.CorrectionRadius = MaxCorrectionRadiusValue;
                        HoleTwo.Rotor.CorrectionRadius = MaxCorrectionRadiusValue;

                        AngleClose = true;
                    }
                    // determine depths
                    HoleOne.SetAxialDepthFromMoment(HoleOneLocalCorrection.MomentUnit.ModelUnitsValue);
                    // Axial depth comes straight from the solver magnitude; unlike the radial
                    // branch, the published vectors are never rebuilt from the filled hole's net
                    // moment.
                    logger.Debug("hole 1 depth = {0}",ViewUnits.ToView(HoleOne.Depth.ModelUnitsValue, units.LengthViewUnit));

                    // CylDepth, not total Depth, is compared with the rotor thickness, while the
                    // drill bit and operator limits below use the total Depth.
                    if (HoleOne.CylDepth > rotor.Thickness.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would need to be deeper than rotor physical Thickness.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleOne.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would be deeper than drill bit's max depth.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleOne.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 1 would be deeper than the Operator set drill max depth.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    // A short add-mass cylinder under HoleDepthMin only logs a caution and does
                    // not set AngleClose.
                    if ((SubMass == false) && (HoleOne.CylDepth < HoleDepthMin))
                    {
                        logger.Info("Caution: The hole 1 solution requires a thin Heavy metal slug.");
                    }

                    // Hole two is sized and checked against the same limits as hole one.
                    HoleTwo.SetAxialDepthFromMoment(HoleTwoLocalCorrection.MomentUnit.ModelUnitsValue);
                    
                    logger.Debug("hole 2 depth = {0}",ViewUnits.ToView(HoleTwo.Depth.ModelUnitsValue, units.LengthViewUnit));

                    if (HoleTwo.CylDepth > rotor.Thickness.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would need to be deeper than rotor physical Thickness.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleTwo.Depth.ModelUnitsValue > drill.BitMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would be deeper than drill bit's max depth.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (HoleTwo.Depth.ModelUnitsValue > drill.OperatorMaxDepth.ModelUnitsValue)
                    {
                        logger.Warn("No Solution: {0} Hole 2 would be deeper than the Operator set drill max depth.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if ((SubMass == false) && (HoleTwo.CylDepth < HoleDepthMin))
                    {
                        logger.Info("Caution: The hole 2 solution requires a thin Heavy metal slug.");
                    }
                    // confirm angles are within rotor sector bounds and meet 
                    // wall tolerance settings
                    if (AxialHoleWithinSector(HoleOne, CorrectionRadiusValue, CorrectionLocationName) == false)
                    {
                        // The sector and wall test uses CorrectionRadiusValue after any lowering
                        // above, so it checks the holes at the radius that will be published.
                        logger.Warn("{0} Correction hole 1 out of Rotor sector bounds or does not meet wall tolerance.", CorrectionLocationName);
                        AngleClose = true;
                    }
                    // Hole two is tested at the same radius as hole one.
                    if (AxialHoleWithinSector(HoleTwo, CorrectionRadiusValue, CorrectionLocationName) == false)
                    {
                        logger.Warn("{0} Correction hole 2 out of Rotor sector bounds or does not meet wall tolerance.", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // confirm clearance between holes one and two
                    if (RadialHoleToRadialHoleClearanceOK(HoleOne, HoleTwo) == false)
                    {
                        // The same hole-to-hole clearance routine as the radial branch is used
                        // here for axial holes.
                        logger.Warn("{0} Hole 1, hole 2 are closer than wall thickness setting.", CorrectionLocationName);
                        AngleClose = true;
                    }

                    // Axial publishing differs from radial in two ways: the axial radius is the
                    // correction radius, and for add-mass both the vector and the angle are turned
                    // by half a turn. Example: an add-mass hole at 30° is published with the angle
                    // 30° + 180° = 210°, passed through NPA.
                    switch (Plane)
                    {
                        case CorrectionPlanes.LeftPlane:
                            {
                                // For removal the vector was already flipped at solve time, so it
                                // is published as is with the hole's own angle.
                                if (SubMass)
                                {
                                    LeftPlaneTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                    LeftPlaneTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                }
                                else
                                {
                                    LeftPlaneTwoHoleHoleOneCorrectionMomentVector = -1 * HoleOneLocalCorrection;
                                    LeftPlaneTwoHoleHoleOneAngleOutput = NPA(HoleOne.RotorAngle + Math.PI);
                                }
                                // Publishes the possibly lowered radius, then notifies by hand
                                // because writing the backing field goes past the setter.
                                _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                LeftPlaneTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("Left TwoHole HoleOne LeftPlaneTwoHoleHoleOneCorrectionMomentVector = {0}", LeftPlaneTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Left TwoHole HoleOne angle = {0}", RadiansToDegrees(LeftPlaneTwoHoleHoleOneAngleOutput));
                                logger.Debug("Left TwoHole HoleOne axial radius = {0}", _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("Left TwoHole HoleOne Depth = {0}", LeftPlaneTwoHoleHoleOneDepth);

                                // Same slug-length rule as in the radial branch.
                                if (SubMass)
                                {
                                    tempHoleOneCylLen.ModelUnitsValue = 0;
                                    tempHoleOneConeLen.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLen.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLen.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLen.ModelUnitsValue = Math.Min((HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth), HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLen.ModelUnitsValue = 0;
                                    logger.Debug("Left SlugOne Cyl Length = {0}", tempHoleOneCylLen);
                                    logger.Debug("Left SlugOne Cone Length = {0}", tempHoleOneConeLen);
                                }
                                LeftPlaneTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLen.Clone();
                                LeftPlaneTwoHoleHoleOneSlugConeLen = tempHoleOneConeLen.Clone();

                                // Hole two follows the same sign and angle rule as hole one.
                                if (SubMass)
                                {
                                    LeftPlaneTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                    LeftPlaneTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                }
                                else
                                {
                                    LeftPlaneTwoHoleHoleTwoCorrectionMomentVector = -1 * HoleTwoLocalCorrection;
                                    LeftPlaneTwoHoleHoleTwoAngleOutput = NPA(HoleTwo.RotorAngle + Math.PI);
                                }
                                _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                LeftPlaneTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("Left TwoHole HoleTwo LeftPlaneTwoHoleHoleTwoCorrectionMomentVector = {0}", LeftPlaneTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Left TwoHole HoleTwo angle = {0}", RadiansToDegrees(LeftPlaneTwoHoleHoleTwoAngleOutput));
                                logger.Debug("Left TwoHole HoleTwo axial radius = {0}", _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("Left TwoHole HoleTwo Depth = {0}", LeftPlaneTwoHoleHoleTwoDepth);

                                if (SubMass)
                                {
                                    tempHoleTwoCylLen.ModelUnitsValue = 0;
                                    tempHoleTwoConeLen.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLen.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLen.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLen.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLen.ModelUnitsValue = 0;
                                    logger.Debug("Left SlugTwo Cyl Length = {0}", tempHoleTwoCylLen);
                                    logger.Debug("Left SlugTwo Cone Length = {0}", tempHoleTwoConeLen);
                                }
                                LeftPlaneTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLen.Clone();
                                LeftPlaneTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLen.Clone();
                                break;
                            }
                        // Same axial publishing as the left plane, written into the right-plane
                        // properties with the R scratch set.
                        case CorrectionPlanes.RightPlane:
                            {
                                if (SubMass)
                                {
                                    RightPlaneTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                    RightPlaneTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                }
                                else
                                {
                                    RightPlaneTwoHoleHoleOneCorrectionMomentVector = -1 * HoleOneLocalCorrection;
                                    RightPlaneTwoHoleHoleOneAngleOutput = NPA(HoleOne.RotorAngle + Math.PI);
                                }
                                _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                RightPlaneTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("Right TwoHole HoleOne RightPlaneTwoHoleHoleOneCorrectionMomentVector = {0}", RightPlaneTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleOne angle = {0}", RadiansToDegrees(RightPlaneTwoHoleHoleOneAngleOutput));
                                logger.Debug("Right TwoHole HoleOne axial radius = {0}", _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleOne Depth = {0}", RightPlaneTwoHoleHoleOneDepth);

                                if (SubMass)
                                {
                                    tempHoleOneCylLenR.ModelUnitsValue = 0;
                                    tempHoleOneConeLenR.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLenR.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLenR.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLenR.ModelUnitsValue = Math.Min((HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth), HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLenR.ModelUnitsValue = 0;
                                    logger.Debug("Right SlugOne Cyl Length = {0}", tempHoleOneCylLenR);
                                    logger.Debug("Right SlugOne Cone Length = {0}", tempHoleOneConeLenR);
                                }
                                RightPlaneTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLenR.Clone();
                                RightPlaneTwoHoleHoleOneSlugConeLen = tempHoleOneConeLenR.Clone();

                                // Right-plane hole two, with the same sign and angle rule.
                                if (SubMass)
                                {
                                    RightPlaneTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                    RightPlaneTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                }
                                else
                                {
                                    RightPlaneTwoHoleHoleTwoCorrectionMomentVector = -1 * HoleTwoLocalCorrection;
                                    RightPlaneTwoHoleHoleTwoAngleOutput = NPA(HoleTwo.RotorAngle + Math.PI);
                                }
                                _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                RightPlaneTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("Right TwoHole HoleTwo RightPlaneTwoHoleHoleTwoCorrectionMomentVector = {0}", RightPlaneTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("Right TwoHole HoleTwo angle = {0}", RadiansToDegrees(RightPlaneTwoHoleHoleTwoAngleOutput));
                                logger.Debug("Right TwoHole HoleTwo axial radius = {0}", _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("Right TwoHole HoleTwo Depth = {0}", RightPlaneTwoHoleHoleTwoDepth);

                                if (SubMass)
                                {
                                    tempHoleTwoCylLenR.ModelUnitsValue = 0;
                                    tempHoleTwoConeLenR.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLenR.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLenR.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLenR.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLenR.ModelUnitsValue = 0;
                                    logger.Debug("Right SlugTwo Cyl Length = {0}", tempHoleTwoCylLenR);
                                    logger.Debug("Right SlugTwo Cone Length = {0}", tempHoleTwoConeLenR);
                                }
                                RightPlaneTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLenR.Clone();
                                RightPlaneTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLenR.Clone();
                                break;
                            }
                        // Same axial publishing for static balance, using the S scratch set.
                        case CorrectionPlanes.StaticBalance:
                            {
                                if (SubMass)
                                {
                                    StaticBalanceTwoHoleHoleOneCorrectionMomentVector = HoleOneLocalCorrection;
                                    StaticBalanceTwoHoleHoleOneAngleOutput = HoleOne.RotorAngle;
                                }
                                else
                                {
                                    StaticBalanceTwoHoleHoleOneCorrectionMomentVector = -1 * HoleOneLocalCorrection;
                                    StaticBalanceTwoHoleHoleOneAngleOutput = NPA(HoleOne.RotorAngle + Math.PI);
                                }
                                _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                                StaticBalanceTwoHoleHoleOneDepth = HoleOne.Depth;
                                logger.Debug("StaticBalance TwoHole HoleOne StaticBalanceTwoHoleHoleOneCorrectionMomentVector = {0}", StaticBalanceTwoHoleHoleOneCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("StaticBalance TwoHole HoleOne angle = {0}", RadiansToDegrees(StaticBalanceTwoHoleHoleOneAngleOutput));
                                logger.Debug("StaticBalance TwoHole HoleOne axial radius = {0}", _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                                logger.Debug("StaticBalance TwoHole HoleOne Depth = {0}", StaticBalanceTwoHoleHoleOneDepth);

                                if (SubMass)
                                {
                                    tempHoleOneCylLenS.ModelUnitsValue = 0;
                                    tempHoleOneConeLenS.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleOneCylLenS.ModelUnitsValue = HoleOne.CylDepth;
                                    if (HoleOne.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleOne.Orientation == HoleOrientations.Radial) tempHoleOneConeLenS.ModelUnitsValue = HoleOne.ConeHeight;
                                        else tempHoleOneConeLenS.ModelUnitsValue = Math.Min((HoleOne.Rotor.Thickness.ModelUnitsValue - HoleOne.CylDepth), HoleOne.ConeHeight);
                                    }
                                    else tempHoleOneConeLenS.ModelUnitsValue = 0;
                                    logger.Debug("StaticBalance SlugOne Cyl Length = {0}", tempHoleOneCylLenS);
                                    logger.Debug("StaticBalance SlugOne Cone Length = {0}", tempHoleOneConeLenS);
                                }
                                StaticBalanceTwoHoleHoleOneSlugCylinderLen = tempHoleOneCylLenS.Clone();
                                StaticBalanceTwoHoleHoleOneSlugConeLen = tempHoleOneConeLenS.Clone();

                                // Static-balance hole two, with the same sign and angle rule.
                                if (SubMass)
                                {
                                    StaticBalanceTwoHoleHoleTwoCorrectionMomentVector = HoleTwoLocalCorrection;
                                    StaticBalanceTwoHoleHoleTwoAngleOutput = HoleTwo.RotorAngle;
                                }
                                else
                                {
                                    StaticBalanceTwoHoleHoleTwoCorrectionMomentVector = -1 * HoleTwoLocalCorrection;
                                    StaticBalanceTwoHoleHoleTwoAngleOutput = NPA(HoleTwo.RotorAngle + Math.PI);
                                }
                                _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadiusValue;
                                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
                                StaticBalanceTwoHoleHoleTwoDepth = HoleTwo.Depth;
                                logger.Debug("StaticBalance TwoHole HoleTwo StaticBalanceTwoHoleHoleTwoCorrectionMomentVector = {0}", StaticBalanceTwoHoleCorrectionMomentVector.ToStringPolarDegrees());
                                logger.Debug("StaticBalance TwoHole HoleTwo angle = {0}", RadiansToDegrees(StaticBalanceTwoHoleHoleTwoAngleOutput));
                                logger.Debug("StaticBalance TwoHole HoleTwo axial radius = {0}", _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
                                logger.Debug("StaticBalance TwoHole HoleTwo Depth = {0}", StaticBalanceTwoHoleHoleTwoDepth);

                                if (SubMass)
                                {
                                    tempHoleTwoCylLenS.ModelUnitsValue = 0;
                                    tempHoleTwoConeLenS.ModelUnitsValue = 0;
                                }
                                else
                                {
                                    tempHoleTwoCylLenS.ModelUnitsValue = HoleTwo.CylDepth;
                                    if (HoleTwo.FillType == HoleFillTypes.TotalVolume)
                                    {
                                        if (HoleTwo.Orientation == HoleOrientations.Radial) tempHoleTwoConeLenS.ModelUnitsValue = HoleTwo.ConeHeight;
                                        else tempHoleTwoConeLenS.ModelUnitsValue = Math.Min((HoleTwo.Rotor.Thickness.ModelUnitsValue - HoleTwo.CylDepth), HoleTwo.ConeHeight);
                                    }
                                    else tempHoleTwoConeLenS.ModelUnitsValue = 0;
                                    logger.Debug("StaticBalance SlugTwo Cyl Length = {0}", tempHoleTwoCylLenS);
                                    logger.Debug("StaticBalance SlugTwo Cone Length = {0}", tempHoleTwoConeLenS);
                                }
                                StaticBalanceTwoHoleHoleTwoSlugCylinderLen = tempHoleTwoCylLenS.Clone();
                                StaticBalanceTwoHoleHoleTwoSlugConeLen = tempHoleTwoConeLenS.Clone();
                                break;
                            }

                    }
                }
                logger.Debug("Two hole pattern");

                // Add the holes to the pattern list and set the model
                _correctionHolePattern.Clear();
                // The shared _correctionHolePattern list is emptied just above and refilled with
                // only these two holes, so it always holds the latest full run's pair, hole one
                // first.
                _correctionHolePattern.Add(HoleOne);
                _correctionHolePattern.Add(HoleTwo);

                switch (Plane)
                {
                    case CorrectionPlanes.LeftPlane:
                        {
                            // The List copy constructor gives the plane its own list, so a later
                            // Clear of the shared list does not empty it; the hole objects
                            // themselves are shared between both lists.
                            LeftPlaneTwoHolesCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                            break;
                        }
                    case CorrectionPlanes.RightPlane:
                        {
                            RightPlaneTwoHolesCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                            break;
                        }
                    case CorrectionPlanes.StaticBalance:
                        {
                            StaticBalanceTwoHolesCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
                            break;
                        }
                }

                // Radial holes get one more pair of wall checks per hole, on the lower and then
                // the upper angle side. These run after the outputs are published, so a failure
                // only changes the closing message.
                if (orientation == HoleOrientations.Radial)
                {
                    if (RadialHoleClearanceAtThetaToAngleDistanceOK(true, HoleOne) == false)
                    {
                        logger.Warn("{0} Lower angle radial correction hole 1 does not meet wall thickness settings", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (RadialHoleClearanceAtThetaToAngleDistanceOK(false, HoleOne) == false)
                    {
                        logger.Warn("{0} Upper angle radial correction hole 1 does not meet wall thickness settings", CorrectionLocationName);
                        AngleClose = true;
                    }
                    // Hole two gets the same lower and upper side checks as hole one.
                    if (RadialHoleClearanceAtThetaToAngleDistanceOK(true, HoleTwo) == false)
                    {
                        logger.Warn("{0} Lower angle radial correction hole 2 does not meet wall thickness settings", CorrectionLocationName);
                        AngleClose = true;
                    }
                    if (RadialHoleClearanceAtThetaToAngleDistanceOK(false, HoleTwo) == false)
                    {
                        logger.Warn("{0} Upper angle radial correction hole 2 does not meet wall thickness settings", CorrectionLocationName);
                        AngleClose = true;
                    }
                }

                // AngleClose only picks the message; nothing is rolled back when it is set.
                if (AngleClose) logger.Info("{0} Two hole pattern solution needs refinement, adjust Hole and/or drill parameters.", CorrectionLocationName);
                else logger.Info("{0} Two hole pattern has a good solution", CorrectionLocationName);

                // Debug trace of the scaled UB, a correction vector and their vector sum; nothing
                // in this switch changes any state.
                switch (Plane)
                {
                    case CorrectionPlanes.LeftPlane:
                        {
                            logger.Debug("UB vector = {0}", TempCorrection.ToStringPolarDegrees());
                            logger.Debug("UB Correction vector = {0}", LeftPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                            logger.Debug("UB Prediction = {0}", (TempCorrection + LeftPlaneOneHoleCorrectionMomentVector).ToStringPolarDegrees());
                            break;
                        }
                    case CorrectionPlanes.RightPlane:
                        {
                            logger.Debug("UB vector = {0}", TempCorrection.ToStringPolarDegrees());
                            logger.Debug("UB Correction vector = {0}", RightPlaneOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                            logger.Debug("UB Prediction = {0}", (TempCorrection + RightPlaneOneHoleCorrectionMomentVector).ToStringPolarDegrees());
                            break;
                        }
                    case CorrectionPlanes.StaticBalance:
                        {
                            logger.Debug("UB vector = {0}", TempCorrection.ToStringPolarDegrees());
                            logger.Debug("UB Correction vector = {0}", StaticBalanceOneHoleCorrectionMomentVector.ToStringPolarDegrees());
                            logger.Debug("UB Prediction = {0}", (TempCorrection + StaticBalanceOneHoleCorrectionMomentVector).ToStringPolarDegrees());
                            break;
                        }
                }
                // Reached only when the run got past every early return.
                logger.Debug("Done calculating {0} {1}  Mass Two Hole pattern solution...", CorrectionLocationName, AddSubstring);
                logger.Debug("");
            }
        }
    }
}
