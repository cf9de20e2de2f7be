/*
 * Works out a single added-mass hole that turns a plane's measured unbalance vector into an
 * operator-chosen target vector, and routes each plane's correction request to the matching
 * calculation. Each public Calculate method first checks CalculationsDisabled under
 * Measurement.CalculationsLock, then MeasurementDataOKForCalcs, and then picks a pattern from that
 * plane's UBCorrectionMode. The rotate calculation takes the plane's inputs, subtracts the
 * measured moment from the desired one, builds a DrilledHole, runs radial or axial limit checks
 * and then writes the plane's outputs and hole list. UpdateForNewPartZero rotates every stored
 * angle while calculations are disabled, then re-enables them and recomputes the calibrated moment
 * vectors once. The scale helpers place the sensors and planes on a display scale whose length is
 * twice the current sensor spacing.
 */
#define NLOG_OFF1
using System;
using System.Collections.Generic;
using System.Linq;
using PhysicsUnits;
using Balancer.Legacy;
using Balancer.ViewModel;
using System.Windows;
using InputPanels;
using System.Xml.Serialization;
using System.Threading;
using System.Dynamic;
using NLog;
using System.Linq.Expressions;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        #region Calculate  UB Rotate Correction

        /// <summary>
        /// Gets its result as correction = desired − measured, so measured + correction equals the
        /// desired vector. The checks below only raise MinimumClearanceViolated and log warnings.
        /// Outputs and the hole list are still written when a check fails, and only the closing log
        /// line differs. The method returns early, leaving the earlier outputs untouched, when
        /// calculations are disabled or when ValidInputParameters rejects the hole.
        /// </summary>
        private void CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes Plane)
        {
            DrilledHole TempDrilledHole;
            Drill TempDrill;
            // Collects the result of every check below. A failed check sets it to true but never
            // stops the calculation, so several warnings can be logged in one run.
            bool MinimumClearanceViolated = false;
            string SideName;
            string UBRotateType;
            double CorrectionRadius = 0;
            double RotorMaxRadius = 0;

            Legacy.Rotor TempRotor;
            HoleOrientations TempHoleOrientation;
            UnitsVector2D TempMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment);

            UnitsVector2D DesiredUBVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
            UnitsVector2D OutputUBVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment);

            var OnePlaneHolec = new PhysicsUnits.Length();
            var OnePlaneHolecSC = new PhysicsUnits.Length();
            var OnePlaneHolecPS = new PhysicsUnits.Length();
            // Used only to decide whether to log a thin-slug caution for axial holes. A cylinder
            // depth below it is still accepted and does not set the violation flag.
            var LimitMinimalCylDepth = 0.0065d;
            #region Lock

            // The lock covers only the disabled check. The rest of the method runs outside it, so
            // disabling calculations after this point does not stop a run that is already under
            // way.
            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateUBVectorRotateAddMassCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion

            #region MCForm Setup

            // Appears only in the log messages.
            UBRotateType = "Add";

            //Get and Store slug drill settings

            TempDrill = MODEL.SLUG.SlugDrill;
            // Puts the general drill's clearance and diameter on the slug drill before any hole is
            // built, so the hole geometry and the wall-thickness checks use those values.
            TempDrill.DrillHoleClearance.ModelUnitsValue = MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
            TempDrill.Diameter = MODEL.DRILL.Diameter;

            // Picks the plane's rotor, hole orientation, measured moment vector and correction
            // radius. The desired vector is built from the plane's desired magnitude and angle
            // inputs.
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    SideName = "Left Plane";
                    TempRotor = LeftPlaneRotor;
                    TempHoleOrientation = LeftPlaneHoleOrientation;
                    TempMomentVector = LeftPlaneMomentVector;
                    CorrectionRadius = LeftPlaneCorrectionRadius.ModelUnitsValue;
                    DesiredUBVector.SetPolarValue(LeftUBRotateDesiredResultInputMagnitude.ModelUnitsValue, LeftUBRotateDesiredResultInputAngle);
                    break;
                case CorrectionPlanes.RightPlane:
                    SideName = "Right Plane";
                    TempRotor = RightPlaneRotor;
                    TempHoleOrientation = RightPlaneHoleOrientation;
                    TempMomentVector = RightPlaneMomentVector;
                    CorrectionRadius = RightPlaneCorrectionRadius.ModelUnitsValue;
                    DesiredUBVector.SetPolarValue(RightUBRotateDesiredResultInputMagnitude.ModelUnitsValue, RightUBRotateDesiredResultInputAngle);
                    break;
                // Static balance compares against the overall UnbalanceMomentVector rather than a
                // per-plane moment.
                case CorrectionPlanes.StaticBalance:
                    SideName = "Static Balance";
                    TempRotor = StaticBalanceRotor;
                    TempHoleOrientation = StaticBalanceHoleOrientation;
                    TempMomentVector = UnbalanceMomentVector;
                    CorrectionRadius = StaticUnbalanceCorrectionRadius.ModelUnitsValue;
                    DesiredUBVector.SetPolarValue(StaticBalanceUBRotateDesiredResultInputMagnitude.ModelUnitsValue, StaticBalanceUBRotateDesiredResultInputAngle);
                    break;

                // Logs an error. None of the plane inputs are taken from any plane in this case.
                default:
                    SideName = "BAD PLANE NAME";
                    CorrectionRadius = 0;
                    TempRotor = null;
                    TempHoleOrientation = HoleOrientations.Radial;
                    TempMomentVector = null;
                    logger.Error("Bad Plane Name in CalculateUBVectorRotateAddMassCorrection");
                    break;
            }
            // Example: measured 10 at 0° is (10, 0), and desired 10 at 90° is (0, 10). The
            // correction is (−10, 10), which is about 14.14 at 135°. A hole adding that moment at
            // 135° moves the result onto the target.
            OutputUBVector = DesiredUBVector - TempMomentVector;
            #endregion
            //Create a drilled hole
            TempDrilledHole = new DrilledHole(TempHoleOrientation, TempDrill, TempRotor, VM);
            TempDrilledHole.MinWallThickness.ModelUnitsValue = TempDrill.DrillHoleClearance.ModelUnitsValue;
            TempDrilledHole.RotorAngle = OutputUBVector.Angle;
            // Maps the slug fill type onto the hole's fill type. If the slug type is neither
            // value, the hole keeps whatever fill type the DrilledHole constructor gave it.
            if (MODEL.SLUG.SlugFillType == HMFillTypes.CylinderVolume)
                TempDrilledHole.FillType = HoleFillTypes.CylinderVolume;
            if (MODEL.SLUG.SlugFillType == HMFillTypes.TotalVolume)
                TempDrilledHole.FillType = HoleFillTypes.TotalVolume; 
            // Puts this plane's correction radius on the hole's rotor so the checks below work
            // with the selected radius.
            TempDrilledHole.Rotor.CorrectionRadius = CorrectionRadius;
         

            #region Start calculation

            logger.Info("Calculating new {0} {1} Mass UB Vector Rotate solution...", SideName, UBRotateType);

            // On invalid input the method returns before any output or hole list is changed.
            if (!ValidInputParameters(TempDrilledHole, TempDrill, SideName)) //need good measurement data!
                return;

            #endregion

            #region Verify output

            MinimumClearanceViolated = false;
            // The correction angle must lie between the rotor's start and end angles. Otherwise
            // the hole would fall outside the allowed sector.
            if (!VectorWithinSector(OutputUBVector.Angle, TempDrilledHole.Rotor.StartAngle, TempDrilledHole.Rotor.EndAngle))
            {
                logger.Warn("{0} Required correction hole for rotation target result is not within sector limits", SideName);
                MinimumClearanceViolated = true;
            }
            logger.Debug("hole direction = {0}" , TempDrilledHole.Orientation);

            #region Radial Mode Checks
            // Radial holes are sized by depth toward the axis. Axial holes, in the else branch,
            // are sized by depth along the rotor thickness at a fixed radius.
            if (TempHoleOrientation == HoleOrientations.Radial)
            {
                // Example: a drill of 6 and a wall of 2 need a thickness of at least 6 + 2 × 2 =
                // 10. A thinner rotor only logs a caution and does not set the violation flag.
                if ((TempDrilledHole.Rotor.Thickness.ModelUnitsValue < TempDrill.Diameter.ModelUnitsValue + 2.0 * TempDrilledHole.MinWallThickness.ModelUnitsValue))
                    logger.Warn("Caution: The {0} Rotor is too thin for the selected drill... ", SideName);
                
                // The depth comes from the magnitude of the correction moment, so a larger
                // required moment gives a deeper hole.
                TempDrilledHole.SetRadialDepthFromMoment(OutputUBVector.MomentUnit.ModelUnitsValue);
                logger.Debug("hole depth = {0}" , ViewUnits.ToView(TempDrilledHole.Depth.ModelUnitsValue, units.LengthViewUnit));

                // The hole has to stop at least one wall thickness short of the physical radius.
                // Example: radius 50 and wall 3 allow a depth of up to 47.
                if (TempDrilledHole.Depth.ModelUnitsValue > TempRotor.PhysicalRadius.ModelUnitsValue - TempDrilledHole.MinWallThickness.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than rotor physical radius.", SideName);
                    MinimumClearanceViolated = true;
                }
                
                // Two separate depth limits apply: the operator's own maximum, and the bit's
                // maximum on the next check.
                if (TempDrilledHole.Depth.ModelUnitsValue > TempDrill.OperatorMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than operator max depth for drill.", SideName);
                    MinimumClearanceViolated = true;
                }
                if (TempDrilledHole.Depth.ModelUnitsValue > TempDrill.BitMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than the drill can drill.", SideName);
                    MinimumClearanceViolated = true;
                }

                // Example: radius 50 and wall 3 with a depth of 48 give 48 + 3 = 51 > 50, so the
                // flag is set.
                if (TempDrilledHole.Depth.ModelUnitsValue + TempDrilledHole.MinWallThickness.ModelUnitsValue > TempRotor.PhysicalRadius.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would need to be deeper than rotor physical Radius.", SideName);
                    MinimumClearanceViolated = true;
                }

                // true checks the edge on the lower-angle side and false checks the upper-angle
                // side. Each side must keep the wall thickness to its sector boundary.
                if (!RadialHoleClearanceAtThetaToAngleDistanceOK(true, TempDrilledHole))
                {
                    logger.Warn("{0} Lower angle radial correction hole edge does not meet wall thickness settings", SideName);
                    MinimumClearanceViolated = true;
                }
                if (!RadialHoleClearanceAtThetaToAngleDistanceOK(false, TempDrilledHole))
                {
                    logger.Warn("{0} Upper angle radial correction hole edge does not meet wall thickness settings", SideName);
                    MinimumClearanceViolated = true;
                }
            }

            #endregion
            #region Axial Mode checks
            else
            {
                // This is the largest radius at which an axial hole's centre can sit and still
                // keep its edge one wall thickness inside the rotor. Example: radius 50, wall 3
                // and drill 10 give 50 − 3 − 5 = 42.
                RotorMaxRadius = TempRotor.PhysicalRadius.ModelUnitsValue - TempDrilledHole.MinWallThickness.ModelUnitsValue -
                                    TempDrill.Diameter.ModelUnitsValue / 2.0;
                // When the radius is too large, the plane's public radius property, the local
                // value and the hole's rotor are all clamped to the maximum. The depth below is
                // then worked out at the clamped radius, and the flag is set so the operator sees
                // the change.
                if (CorrectionRadius > RotorMaxRadius)
                {
                    logger.Warn("{0} correction radius too large for Rotor; correction radius reset.", SideName);
                    switch (Plane)
                    {
                        case CorrectionPlanes.LeftPlane:
                            LeftPlaneCorrectionRadius = new Length(RotorMaxRadius);
                            break;
                        case CorrectionPlanes.RightPlane:
                            RightPlaneCorrectionRadius = new Length(RotorMaxRadius);
                            break;

                        case CorrectionPlanes.StaticBalance:
                            StaticUnbalanceCorrectionRadius = new Length(RotorMaxRadius);
                            break;

                    }
                    CorrectionRadius = RotorMaxRadius;
                    TempDrilledHole.Rotor.CorrectionRadius = RotorMaxRadius;
                    MinimumClearanceViolated = true;
                }
                // The depth is computed from the correction moment after any radius clamp, so it
                // matches the radius actually stored.
                TempDrilledHole.SetAxialDepthFromMoment(OutputUBVector.MomentUnit.ModelUnitsValue);
                logger.Debug("hole depth = {0}" , ViewUnits.ToView(TempDrilledHole.Depth.ModelUnitsValue, units.LengthViewUnit));
                
                if (TempDrilledHole.Depth.ModelUnitsValue > TempDrill.BitMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than drill bit's max depth.", SideName);
                    MinimumClearanceViolated = true;
                }

                if (TempDrilledHole.Depth.ModelUnitsValue > TempDrill.OperatorMaxDepth.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would be deeper than the Operator set drill max depth.", SideName);
                    MinimumClearanceViolated = true;
                }


                // Only an info message. It does not count as a violation.
                if (TempDrilledHole.CylDepth  < LimitMinimalCylDepth)
                {
                    logger.Info("Caution: The solution requires a thin Heavy metal slug.");
                }

                // Uses the possibly clamped CorrectionRadius, so the sector and wall check sees
                // the same radius as the depth calculation.
                if (!AxialHoleWithinSector(TempDrilledHole, CorrectionRadius, SideName))
                {
                    logger.Warn("{0} Axial hole location does not meet wall thickness settings", SideName);
                    MinimumClearanceViolated = true;
                }

                // The cylinder part of an axial hole cannot be longer than the rotor is thick.
                if (TempDrilledHole.CylDepth > TempRotor.Thickness.ModelUnitsValue)
                {
                    logger.Warn("No Solution: {0} Hole would need to be deeper than rotor physical Thickness.", SideName);
                    MinimumClearanceViolated = true;
                }


            }
            #endregion
            #endregion

            #region Set Outputs
            // Outputs are written whether or not a violation was found, so the display always
            // shows the latest attempt.
            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    LeftPlaneUBRotateCorrectionMomentVector = OutputUBVector;
                    LeftPlaneUBRotateHoleOneAngleOutput = OutputUBVector.Angle;

                    // A radial hole has no axial radius, so 0 is shown. Axial holes show the
                    // radius that was used, which may have been clamped.
                    if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                        _leftPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue = 0;
                    else
                        _leftPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                    // The backing field is written directly, which bypasses the property setter,
                    // so the change notification has to be raised here.
                    this.NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneAxialHoleRotorRadius);

                    LeftPlaneUBRotateHoleOneDepth = TempDrilledHole.Depth;

                    // The slug cylinder length is the hole's cylinder depth.
                    OnePlaneHolec.ModelUnitsValue = TempDrilledHole.CylDepth;
                    // Cone length is only non-zero for TotalVolume fill. For a radial hole it is
                    // the whole cone height. For an axial hole it is capped by the rotor
                    // thickness left below the cylinder. Example: thickness 20, cylinder 15 and
                    // cone height 8 give min(5, 8) = 5.
                    if (TempDrilledHole.FillType == HoleFillTypes.TotalVolume)
                        if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                            OnePlaneHolecSC.ModelUnitsValue = TempDrilledHole.ConeHeight;
                        else
                            OnePlaneHolecSC.ModelUnitsValue= Math.Min(TempDrilledHole.Rotor.Thickness.ModelUnitsValue - TempDrilledHole.CylDepth, TempDrilledHole.ConeHeight);
                    else
                        OnePlaneHolecSC.ModelUnitsValue = 0;

                    logger.Debug("Left HoleOne Cyl Length = {0}", OnePlaneHolec);
                    logger.Debug("Left HoleOne Cone Length = {0}", OnePlaneHolecSC);

                    LeftPlaneUBRotateHoleOneSlugCylinderLen = OnePlaneHolec.Clone();
                    LeftPlaneUBRotateHoleOneSlugConeLen = OnePlaneHolecSC.Clone();

                    break;
                case CorrectionPlanes.RightPlane:
                    RightPlaneUBRotateCorrectionMomentVector = OutputUBVector;
                    RightPlaneUBRotateHoleOneAngleOutput = OutputUBVector.Angle;

                    if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                        _rightPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue= 0;
                    else
                        _rightPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                    this.NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneAxialHoleRotorRadius);
                    RightPlaneUBRotateHoleOneDepth = TempDrilledHole.Depth;

                    // For this plane the cylinder length is held in OnePlaneHolecSC and the cone
                    // length in OnePlaneHolecPS. The log lines and output properties below follow
                    // that same mapping.
                    OnePlaneHolecSC.ModelUnitsValue = TempDrilledHole.CylDepth;
                    // Same cone-length rule as for the left plane: zero unless TotalVolume, radial
                    // uses the cone height, axial uses min(thickness − cylinder, cone height).
                    if (TempDrilledHole.FillType == HoleFillTypes.TotalVolume)
                        if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                            OnePlaneHolecPS.ModelUnitsValue = TempDrilledHole.ConeHeight;
                        else
                            OnePlaneHolecPS.ModelUnitsValue = Math.Min(TempDrilledHole.Rotor.Thickness.ModelUnitsValue - TempDrilledHole.CylDepth, TempDrilledHole.ConeHeight);
                    else
                        OnePlaneHolecPS.ModelUnitsValue = 0;

                    // The first value logged is the cylinder length and the second is the cone
                    // length.
                    logger.Debug("Right HoleOne Cyl Length = {0}", OnePlaneHolecSC);
                    logger.Debug("Right HoleOne Cone Length = {0}", OnePlaneHolecPS);



                    RightPlaneUBRotateHoleOneSlugCylinderLen = OnePlaneHolecSC.Clone();
                    RightPlaneUBRotateHoleOneSlugConeLen = OnePlaneHolecPS.Clone();

                    break;
                case CorrectionPlanes.StaticBalance:
                    StaticBalanceUBRotateCorrectionMomentVector = OutputUBVector;
                    StaticBalanceUBRotateHoleOneAngleOutput = OutputUBVector.Angle;

                    // As for the other planes, radial holes report 0 for the axial radius and
                    // axial holes report the radius used.
                    if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                        _staticBalanceUBRotateAxialHoleRotorRadius.ModelUnitsValue = 0;
                    else
                        _staticBalanceUBRotateAxialHoleRotorRadius.ModelUnitsValue = CorrectionRadius;
                    this.NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneAxialHoleRotorRadius);
                    StaticBalanceUBRotateHoleOneDepth = TempDrilledHole.Depth;

                    // Same mapping as the right plane: OnePlaneHolecSC holds the cylinder length.
                    // OnePlaneHolecPS holds the cone length, which is zero unless the fill is
                    // TotalVolume, the cone height for radial holes, and the smaller of remaining
                    // thickness and cone height for axial holes.
                    OnePlaneHolecSC.ModelUnitsValue = TempDrilledHole.CylDepth;
                    if (TempDrilledHole.FillType == HoleFillTypes.TotalVolume)
                        if (TempDrilledHole.Orientation == HoleOrientations.Radial)
                            OnePlaneHolecPS.ModelUnitsValue = TempDrilledHole.ConeHeight;
                        else
                            OnePlaneHolecPS.ModelUnitsValue = Math.Min(TempDrilledHole.Rotor.Thickness.ModelUnitsValue - TempDrilledHole.CylDepth, TempDrilledHole.ConeHeight);
                    else
                        OnePlaneHolecPS.ModelUnitsValue = 0;

                    logger.Debug("StaticBalance HoleOne Cyl Length = {0}", OnePlaneHolecSC);
                    logger.Debug("StaticBalance HoleOne Cone Length = {0}", OnePlaneHolecPS);



                    StaticBalanceUBRotateHoleOneSlugCylinderLen = OnePlaneHolecSC.Clone();
                    StaticBalanceUBRotateHoleOneSlugConeLen = OnePlaneHolecPS.Clone();
                    break;
            }




            #endregion

            #region Save Hole pattern

            logger.Debug("UB Rotate One hole pattern");
            // _correctionHolePattern is shared scratch space, cleared and filled with this single
            // hole.
            _correctionHolePattern.Clear();
            _correctionHolePattern.Add(TempDrilledHole);

            switch (Plane)
            {
                case CorrectionPlanes.LeftPlane:
                    // The List copy constructor gives each plane its own list, so a later Clear of
                    // the shared pattern does not empty the stored result.
                    LeftPlaneUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>(_correctionHolePattern);
                    break;
                case CorrectionPlanes.RightPlane:
                    RightPlaneUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>(_correctionHolePattern);
                    break;
                case CorrectionPlanes.StaticBalance:
                    StaticBalanceUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>(_correctionHolePattern);
                    break;
            }

            #endregion

            // A violation still leaves the outputs in place. This message is the only signal that
            // the solution needs new parameters.
            if (MinimumClearanceViolated) logger.Info("{0} UB Rotate pattern solution needs refinement, adjust parameters.", SideName);
            else logger.Info("{0} UB Rotate pattern has a good solution", SideName);

            logger.Debug("{1} UB vector = {0}", TempMomentVector.ToStringPolarDegrees() , SideName);
            logger.Debug("{1} UB Rotate Correction vector = {0}", OutputUBVector.ToStringPolarDegrees() , SideName);
            // By construction, measured + correction equals the desired vector. With the earlier
            // example, (10, 0) + (−10, 10) = (0, 10), which is 10 at 90°.
            logger.Debug("{1} UB Rotate Prediction = {0}" , (TempMomentVector + OutputUBVector).ToStringPolarDegrees(), SideName );

            logger.Debug("Done calculating {0} {1}  Mass UB Rotate pattern solution...", SideName, UBRotateType);
            logger.Debug("");

        }



        #endregion
        #region Calculate Standard Mass Corrections

        /// <summary>
        /// Moves every stored angle into the new part-zero frame by subtracting the previous part
        /// angle and passing the difference through NPA. Example: a start angle of 30 with a
        /// previous part angle of 45 stores NPA(−15). Calculations are disabled first, so any
        /// Calculate method shown here that runs during these updates returns at its disabled
        /// check. One recalculation is then triggered at the end.
        /// </summary>
        public void UpdateForNewPartZero(double PreReZeroPartAngle)
        {
            MEAS.DisableCalculations();

            // Rotor start and end angles are changed on the rotor object itself, so notifications
            // are raised for both the angle wrapper property and the rotor property.
            LeftPlaneRotor.StartAngle = NPA(LeftPlaneRotor.StartAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => LeftPlaneRotorStartAngle);
            this.NotifyPropertyChanged(() => LeftPlaneRotor);
            LeftPlaneRotor.EndAngle = NPA(LeftPlaneRotor.EndAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => LeftPlaneRotorEndAngle);
            this.NotifyPropertyChanged(() => LeftPlaneRotor);
            RightPlaneRotor.StartAngle = NPA(RightPlaneRotor.StartAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => RightPlaneRotorStartAngle);
            this.NotifyPropertyChanged(() => RightPlaneRotor);
            RightPlaneRotor.EndAngle = NPA(RightPlaneRotor.EndAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => RightPlaneRotorEndAngle);
            this.NotifyPropertyChanged(() => RightPlaneRotor);
            StaticBalanceRotor.StartAngle = NPA(StaticBalanceRotor.StartAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => StaticBalanceRotorStartAngle);
            this.NotifyPropertyChanged(() => StaticBalanceRotor);
            StaticBalanceRotor.EndAngle = NPA(StaticBalanceRotor.EndAngle - PreReZeroPartAngle);
            this.NotifyPropertyChanged(() => StaticBalanceRotorEndAngle);
            this.NotifyPropertyChanged(() => StaticBalanceRotor);

            // Hole input angles and desired-result angles are moved with the same offset. Without
            // this, they would point to different places on the part than the rotor sectors do.
            LeftOneHoleHoleOneInputAngle = NPA(LeftOneHoleHoleOneInputAngle - PreReZeroPartAngle);
            LeftTwoHoleHoleOneInputAngle = NPA(LeftTwoHoleHoleOneInputAngle - PreReZeroPartAngle);
            LeftTwoHoleHoleTwoInputAngle = NPA(LeftTwoHoleHoleTwoInputAngle - PreReZeroPartAngle);
            LeftUBRotateDesiredResultInputAngle = NPA(LeftUBRotateDesiredResultInputAngle - PreReZeroPartAngle);

            RightOneHoleHoleOneInputAngle = NPA(RightOneHoleHoleOneInputAngle - PreReZeroPartAngle);
            RightTwoHoleHoleOneInputAngle = NPA(RightTwoHoleHoleOneInputAngle - PreReZeroPartAngle);
            RightTwoHoleHoleTwoInputAngle = NPA(RightTwoHoleHoleTwoInputAngle - PreReZeroPartAngle);
            RightUBRotateDesiredResultInputAngle = NPA(RightUBRotateDesiredResultInputAngle - PreReZeroPartAngle);

            StaticBalanceOneHoleHoleOneInputAngle = NPA(StaticBalanceOneHoleHoleOneInputAngle - PreReZeroPartAngle);
            StaticBalanceTwoHoleHoleOneInputAngle = NPA(StaticBalanceTwoHoleHoleOneInputAngle - PreReZeroPartAngle);
            StaticBalanceTwoHoleHoleTwoInputAngle = NPA(StaticBalanceTwoHoleHoleTwoInputAngle - PreReZeroPartAngle);
            StaticBalanceUBRotateDesiredResultInputAngle = NPA(StaticBalanceUBRotateDesiredResultInputAngle - PreReZeroPartAngle);

            // Calculations are re-enabled only after all angles are consistent, so no calculation
            // sees a mix of old and new angles.
            MEAS.EnableCalculations();

            // A single recalculation from the measurement data replaces the ones that were skipped
            // while calculations were disabled.
            MEAS.MData.CalculateOperatorCalibratedMeasurementMomentVectors();
        }

        /// <summary>
        /// Dispatches the left plane's one-hole request. SubMass passes true and AddMass passes
        /// false to the one-hole pattern, while rotate mode runs the single-hole vector rotation.
        /// Nothing happens when calculations are disabled or the measurement data is not OK for
        /// calculations.
        /// </summary>
        public void CalculateLeftOneHoleCorrection()
        {
            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftOneHoleCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion


            // Measurement data must be usable before any correction is computed. Otherwise the
            // call does nothing.
            if (MEAS.MeasurementDataOKForCalcs == false) return;
            switch (LeftPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    CalculateCorrectionOneHolePattern(true, CorrectionPlanes.LeftPlane);
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    CalculateCorrectionOneHolePattern(false, CorrectionPlanes.LeftPlane);
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.LeftPlane);
                    break;
                default:
                    //Error Condition!
                    break;
            }
        }

        /// <summary>
        /// Dispatches the left plane's two-hole request with the same guards. Rotate mode has no
        /// two-hole pattern here, so that case does nothing.
        /// </summary>
        public void CalculateLeftTwoHoleCorrection()
        {          

            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftTwoHoleCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion

            if (MEAS.MeasurementDataOKForCalcs == false) return;
            switch (LeftPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    CalculateCorrectionTwoHolesPattern(true, CorrectionPlanes.LeftPlane);
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    CalculateCorrectionTwoHolesPattern(false, CorrectionPlanes.LeftPlane);
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    break;
                default:
                    //Error Condition!
                    break;
            }
        }

        /// <summary>
        /// Acts only in rotate mode. In subtract or add mode this call leaves the outputs
        /// unchanged.
        /// </summary>
        public void CalculateLeftUBRotateCorrection()
        {         
            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftUBRotateCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion

            if (MEAS.MeasurementDataOKForCalcs == false) return;
            switch (LeftPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.LeftPlane);
                    break;
                default:
                    //Error Condition!
                    break;
            }
        }

        /// <summary>
        /// Right-plane counterpart of the left one-hole dispatcher, using
        /// RightPlaneUBCorrectionMode.
        /// </summary>
        public void CalculateRightOneHoleCorrection()
        {
            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightOneHoleCorrection Calculations disabled return.");
                    return;
                }

            }

            #endregion

            if (MEAS.MeasurementDataOKForCalcs == false) return;
            switch (RightPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    CalculateCorrectionOneHolePattern(true, CorrectionPlanes.RightPlane);
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    CalculateCorrectionOneHolePattern(false, CorrectionPlanes.RightPlane);
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.RightPlane);
                    break;
                default:
                    //Error Condition!
                    break;
            }
        }

        /// <summary>
        /// Right-plane two-hole dispatcher. As on the left, rotate mode does nothing here.
        /// </summary>
        public void CalculateRightTwoHoleCorrection()
        {

            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightTwoHoleCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion

            if (MEAS.MeasurementDataOKForCalcs == false) return;
            switch (RightPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    CalculateCorrectionTwoHolesPattern(true, CorrectionPlanes.RightPlane);
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    CalculateCorrectionTwoHolesPattern(false, CorrectionPlanes.RightPlane);
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    break;
                default:
                    //Error Condition!
                    break;
            }

        }

        /// <summary>
        /// Right-plane rotate dispatcher. Only rotate mode runs a calculation.
        /// </summary>
        public void CalculateRightUBRotateCorrection()
        {

            #region lock

            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightUBRotateCorrection Calculations disabled return.");
                    return;
                }
            }

            #endregion

            if (MEAS.MeasurementDataOKForCalcs == false) return;

            switch (RightPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.RightPlane);
                    break;
                default:
                    //Error Condition!
                    break;
            }

        }
        #endregion


        #region UI Update Helpers

        /// <summary>
        /// The scale is twice the sensor spacing, so sensors placed at 25% and 75% sit one spacing
        /// apart with equal margins. Example: a spacing of 100 gives a maximum of 200 and sensors
        /// at 50 and 150.
        /// </summary>
        public double PlaneLocationsScaleMax
        {
            get
            {
                return CurrentSensorSetSpacing * 2;
            }
        }
        /// <summary>
        /// Logs the spacing from sensors.spacings for the selected set but returns the value from
        /// SENS.CurrentSensorSetSpacing.
        /// </summary>
        private double CurrentSensorSetSpacing
        {
            get
            {
                logger.Trace("CurrentSensorSetSpacing SensorsSelected = {0}", MEAS.SensorsSelected);
                logger.Trace(" return value = {0}", ViewUnits.ToView(sensors.spacings[MEAS.SensorsSelected], units.LengthViewUnit));
                return SENS.CurrentSensorSetSpacing(MEAS.SensorsSelected);
            }
        }
        public double LeftSensorScalePosition
        {
            get
            {
                return PlaneLocationsScaleMax * 0.25;  //scale position
            }

        }
        public double RightSensorScalePosition
        {
            get
            {
                return PlaneLocationsScaleMax * 0.75;
            }
        }

        /// <summary>
        /// Holds whatever was last assigned. It is not recomputed when the sensor spacing changes.
        /// </summary>
        public double LeftPlaneScalePosition
        {
            get
            {
                return _leftPlaneScalePosition;
            }
            set
            {
                _leftPlaneScalePosition = value;
                this.NotifyPropertyChanged(() => LeftPlaneScalePosition);
            }
        }

        /// <summary>
        /// A positive offset moves the left plane from its sensor toward the middle, and the result
        /// is clamped to the scale. Example: a left sensor at 50 with offset −80 gives −30, which
        /// is clamped to 0. This method returns the value without storing it in
        /// LeftPlaneScalePosition.
        /// </summary>
        public double CalculateLeftPlaneScalePosition(double PlaneOffset)
        {
            double result;

            result = LeftSensorScalePosition + PlaneOffset;

            // Clamping keeps the marker on the drawn scale even when the offset reaches past
            // either end.
            if (result < 0)
            {
                result = 0;
            }
            if (result > PlaneLocationsScaleMax)
            {
                result = PlaneLocationsScaleMax;
            }
            return result;
        }
        public double RightPlaneScalePosition
        {
            get
            {
                return _rightPlaneScalePosition;
            }
            set
            {
                _rightPlaneScalePosition = value;
                this.NotifyPropertyChanged(() => RightPlaneScalePosition);
            }
        }
        /// <summary>
        /// The offset is subtracted here, so a positive offset also moves the right plane toward
        /// the middle. Example: a right sensor at 150 with offset 20 gives 130. Results outside 0
        /// to the maximum are clamped, as for the left plane.
        /// </summary>
        public double CalculateRightPlaneScalePosition(double PlaneOffset)
        {
            double result;
            result = RightSensorScalePosition - PlaneOffset;

            if (result < 0)
            {
                result = 0;
            }
            if (result > PlaneLocationsScaleMax)
            {
                result = PlaneLocationsScaleMax;
            }
            return result;

        }
        #endregion

    }

}
