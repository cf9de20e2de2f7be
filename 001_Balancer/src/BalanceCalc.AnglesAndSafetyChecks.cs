using System;
using System.Linq;
using System.Windows;
using Utilities;
using PhysicsUnits;
using Balancer.Utilities;
using Balancer.ViewModel;
using NLog;

using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

using Quantities;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        #region Calculation routines and Loggers

        #region RightCoupleProBal Sectorized Masses

        public void CalculateRightCoupleSectorizedMassVectors()
        {
            // Only the disabled check is made under the shared lock. When calculations are
            // disabled, the sectorized vectors are not recalculated.
            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightCoupleSectorizedMassVectors Calculations disabled return.");
                    return;
                }
            }
            // Item1 goes to the N vector and Item2 to the N+1 vector, so both are replaced
            // together from one call.
            Tuple<UnitsVector2D, UnitsVector2D> result = CalculateSectorizedMassVectors(RightCoupleMassVector, RightCoupleProBalNumSectors, MODEL.RightCoupleAddMass);
            RightCoupleProBalSectorizedMassVectorN = result.Item1;
            RightCoupleProBalSectorizedMassVectorNPlus1 = result.Item2;
        }
        #endregion

        #region Permissible Residual Unbalance - Tolerance Unbalance

        public void CalculatePermissibleResidualUnbalances()
        {
            logger.Debug("calculating Tolerance Permissible Residual Unbalances");
            // Only the disabled check is made under the shared lock. When disabled, no tolerance
            // is recalculated and no change is notified.
            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculatePermissibleResidualUnbalances Calculations disabled return.");
                    return;
                }
            }
            // The static tolerance grows with rotor mass and shrinks as the maximum service RPM
            // rises. For the same _ePerOmega, doubling RotorServiceMaxRPM halves it. Every plane
            // tolerance below is derived from this value, so it must be computed first.
            _permissibleResidualUnbalanceTolerance.ModelUnitsValue = _ePerOmega * RotorMassMagnitude / SENS.OmegaFromRPM(RotorServiceMaxRPM);
            NotifyPropertyChanged(() => StaticUnbalanceTolerance);
            logger.Trace("Static residual Unbalance = {0}", ViewUnits.ToString(_permissibleResidualUnbalanceTolerance.ModelUnitsValue, units.MomentViewUnit, 2));

            switch (CMPositionType)
            {
                case CMPositions.Centered:
                    // Each correction plane gets half the static tolerance, so 10 becomes 5 and 5.
                    // The right plane is cloned from the already halved left, so it is half as
                    // well.
                    _leftTolerancePlaneUnbalanceTolerance = _permissibleResidualUnbalanceTolerance.Clone();
                    _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue /= 2.0d;

                    _rightTolerancePlaneUnbalanceTolerance = _leftTolerancePlaneUnbalanceTolerance.Clone();

                    logger.Debug("CM fixed at inboard center case");
                    logger.Trace("Left Tolerance Residual Unbalance = {0}", ViewUnits.ToString(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, units.MomentViewUnit, 2));
                    logger.Trace("Right Tolerance Residual Unbalance = {0}", ViewUnits.ToString(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, units.MomentViewUnit, 2));

                    NotifyPropertyChanged(() => LeftTolerancePlaneUnbalanceTolerance);
                    NotifyPropertyChanged(() => RightTolerancePlaneUnbalanceTolerance);

                    break;
                case CMPositions.Offset:
                    logger.Debug("CM determined from Left Sensor Column Offset input");
                    // Spacing divides every share below, so it must be non-zero.
                    double Spacing = SENS.CurrentSensorSetSpacing(MEAS.SensorsSelected);
                    double Offset = rotor.MassCenterOffsetFromLeft;

                    double OffsetToLCenter = 0;
                    if (Offset < Spacing)
                    {
                        logger.Debug("CM is inboard of the columns");

                        OffsetToLCenter = Spacing - Offset;
                        // Each plane starts from a Clone of the static tolerance and is scaled on
                        // its own. The clamps still read the static value as the base for 30 %, 70
                        // % and 130 %, so that value must not be scaled in place.
                        _leftTolerancePlaneUnbalanceTolerance = _permissibleResidualUnbalanceTolerance.Clone();
                        // When the centre of mass lies between the columns, the two shares are
                        // lever-arm ratios that add up to the static tolerance. With Spacing 400
                        // and Offset 100, left gets 300/400 = 0.75 of it and right gets 100/400 =
                        // 0.25.
                        _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue *= OffsetToLCenter / Spacing;

                        _rightTolerancePlaneUnbalanceTolerance = _permissibleResidualUnbalanceTolerance.Clone();
                        _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue *= Offset / Spacing;

                        // The smaller share is raised to at least 30 % and the larger is capped at
                        // 70 %. Because the shares in this branch sum to one, both limits bind
                        // together, so the 0.75/0.25 example ends as 0.7/0.3 and the sum still
                        // equals the static tolerance. A negative Offset also lands here and ends
                        // at left 0.7, right 0.3.
                        if (_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue <= _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue)
                        {
                            _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Max(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.3);  // coerce to have some UB for the left correction plane
                            _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Min(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.7);  // coerce to NOT have the full UB tolerance for the right correction plane
                        }
                        else
                        {
                            _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Max(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.3);  // coerce to have some UB for the right correction plane
                            _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Min(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.7);  // coerce to NOT have the full UB tolerance for the left correction plane
                        }
                    }
                    else
                    {
                        logger.Debug("CM is outboard of the columns");

                        // When the centre of mass is at or beyond the right column, the shares no
                        // longer sum to the static tolerance. With Spacing 400 and Offset 500,
                        // left gets 100/400 = 0.25 and right gets 500/400 = 1.25. When Offset
                        // equals Spacing, left is zero before the clamp below.
                        OffsetToLCenter = Offset - Spacing;
                        _leftTolerancePlaneUnbalanceTolerance = _permissibleResidualUnbalanceTolerance.Clone();
                        _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue *= OffsetToLCenter / Spacing;

                        _rightTolerancePlaneUnbalanceTolerance = _permissibleResidualUnbalanceTolerance.Clone();
                        _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue *= Offset / Spacing;

                        // With a positive Spacing and tolerance, the left share is always the
                        // smaller one here, so left is raised to 30 % and right is capped at 130
                        // %. The Offset 500 example ends as 0.3 and 1.25. The cap only takes
                        // effect once Offset exceeds 1.3 × Spacing, which is 520 for a Spacing of
                        // 400.
                        if (_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue <= _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue)
                        {
                            _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Max(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.3);  // coerce to have some UB for the left correction plane
                            _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Min(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 1.3);
                        }
                        else
                        {
                            _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Max(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 0.3);  // coerce to have some UB for the right correction plane
                            _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue = Math.Min(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, _permissibleResidualUnbalanceTolerance.ModelUnitsValue * 1.3);
                        }
                    }
                    logger.Trace("Left Tolerance Residual Unbalance = {0}", ViewUnits.ToString(_leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue, units.MomentViewUnit, 2));
                    logger.Trace("Right Tolerance Residual Unbalance = {0}", ViewUnits.ToString(_rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue, units.MomentViewUnit, 2));

                    NotifyPropertyChanged(() => LeftTolerancePlaneUnbalanceTolerance);
                    NotifyPropertyChanged(() => RightTolerancePlaneUnbalanceTolerance);
                    NotifyPropertyChanged(() => StaticUnbalanceTolerance);
                    break;
                default:
                    logger.Error("Invalid internal Center of Mass Position, resetting to Centered default");
                    CMPositionType = CMPositions.Centered;
                    // The invalid value is written back as Centered so later calls go straight to
                    // the Centered case. This call then continues into that case.
                    goto case CMPositions.Centered;
            }

        }

        #endregion

        #region Rotor Angle Routines

        /// <summary>
        /// Stores the current encoder angle as the sector start. While the part turns, the method
        /// only logs a warning and returns, so the old angle stays in effect. All the FromEncoder
        /// methods below follow the same rule.
        /// </summary>
        public void LeftPlaneRotorSetStartAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor start angle from encoder.");
                return;
            }

            // The angle is stored in radians because the sector and clearance checks compare
            // against 0 and 2π.
            LeftPlaneRotorStartAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void LeftPlaneRotorSetEndAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor end angle from encoder.");
                return;
            }

            LeftPlaneRotorEndAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        /// <summary>
        /// Setting both angles to 0 means no sector, which the sector and clearance checks treat as
        /// the whole rotor.
        /// </summary>
        public void LeftPlaneRotorClearAngles()
        {
            LeftPlaneRotorStartAngle = 0;
            LeftPlaneRotorEndAngle = 0;
        }

        public void RightPlaneRotorSetStartAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor start angle from encoder.");
                return;
            }

            RightPlaneRotorStartAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void RightPlaneRotorSetEndAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor end angle from encoder.");
                return;
            }

            RightPlaneRotorEndAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        public void RightPlaneRotorClearAngles()
        {
            RightPlaneRotorStartAngle = 0;
            RightPlaneRotorEndAngle = 0;
        }

        public void StaticBalanceRotorSetStartAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor start angle from encoder.");
                return;
            }

            StaticBalanceRotorStartAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void StaticBalanceRotorSetEndAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotor end angle from encoder.");
                return;
            }

            StaticBalanceRotorEndAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        public void StaticBalanceRotorClearAngles()
        {
            StaticBalanceRotorStartAngle = 0;
            StaticBalanceRotorEndAngle = 0;
        }

        /// <summary>
        /// The desired result angle for the rotate correction is read with the same stopped-part
        /// rule.
        /// </summary>
        public void LeftPlaneSetUBRotateAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotate angle from encoder.");
                return;
            }

            LeftUBRotateDesiredResultInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void RightPlaneSetUBRotateAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotate angle from encoder.");
                return;
            }

            RightUBRotateDesiredResultInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void StaticBalanceSetUBRotateAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting rotate angle from encoder.");
                return;
            }

            StaticBalanceUBRotateDesiredResultInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        #endregion

        #region UB Correction Pattern Angle Routines

        /// <summary>
        /// Hole angles are read with the same stopped-part rule and stored in radians.
        /// </summary>
        public void LeftPlaneSetOneHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            LeftOneHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void LeftPlaneSetTwoHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            LeftTwoHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        public void LeftPlaneSetTwoHoleHoleTwoAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            LeftTwoHoleHoleTwoInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void RightPlaneSetOneHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            RightOneHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void RightPlaneSetTwoHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            RightTwoHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        public void RightPlaneSetTwoHoleHoleTwoAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            RightTwoHoleHoleTwoInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void StaticBalanceSetOneHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            StaticBalanceOneHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }

        public void StaticBalanceSetTwoHoleHoleOneAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            StaticBalanceTwoHoleHoleOneInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        public void StaticBalanceSetTwoHoleHoleTwoAngleFromEncoder()
        {
            // This method is constructed to be executed from the user interface thread, so it reads the encoder directly to minimize timing issues
            if (MODEL.PART.RPM > 0)
            {
                logger.Warn("Stop part before setting hole angle from encoder.");
                return;
            }

            StaticBalanceTwoHoleHoleTwoInputAngle = DegreesToRadians(MODEL.ENC.PartAngleDegrees); // THIS DEPENDS ON THE ENCODER DIRECTION ACCURACY
        }
        #endregion

        #region 1 and 2 Hole Correction Safety Checks

        #region general going to use in the confirmed methods

        bool VectorWithinSector(double AngleToCheck, double SA, double EA)
        {
            // Equal start and end mean no sector is set, and every angle passes. The Clear methods
            // set both angles to 0 to get this.
            if (SA == EA) return true;

            double SANorm = NPA(SA);
            double EANorm = NPA(EA);

            // Start and end that differ but normalize to the same angle also count as no sector.
            if (SANorm == EANorm) return true;

            // Bounds are inclusive. When start is greater than end, the sector crosses zero: with
            // start 350° and end 10°, the angles 355° and 5° pass and 180° fails. AngleToCheck is
            // compared without normalizing, so it must already lie within 0..2π.
            if (SANorm < EANorm)
            {
                return (SANorm <= AngleToCheck) && (AngleToCheck <= EANorm);
            }
            else
            {
                return ((SANorm <= AngleToCheck) && (AngleToCheck <= 2 * Math.PI)) ||
                        ((0 <= AngleToCheck) && (AngleToCheck <= EANorm));
            }
        }

        bool AxialHoleWithinSector(Legacy.DrilledHole hole, double CorrectionRadius, string planeName)
        {
            // The hole centre may sit no farther out than the rotor radius minus the minimum wall
            // minus half the drill. Radius 100, wall 5 and drill 10 give 90, so a correction
            // radius of 92 is refused.
            double drillableRadius = (hole.Rotor.PhysicalRadius.ModelUnitsValue - hole.MinWallThickness.ModelUnitsValue - hole.Drill.Diameter.ModelUnitsValue / 2);

            if (CorrectionRadius > drillableRadius)
            {
                logger.Warn("{0} correction radius too large for Rotor", planeName);
                return false;
            }

            if (hole.Rotor.StartAngle == hole.Rotor.EndAngle) return true;

            // This is the same sector test as VectorWithinSector, applied to the hole's rotor
            // angle. The radius test runs first, so an out-of-reach hole is refused whatever its
            // angle.
            double SANorm = NPA(hole.Rotor.StartAngle);
            double EANorm = NPA(hole.Rotor.EndAngle);

            if (SANorm == EANorm) return true;

            if (SANorm < EANorm)
            {
                return (SANorm <= hole.RotorAngle) && (hole.RotorAngle <= EANorm);
            }
            else
            {
                return ((SANorm <= hole.RotorAngle) && (hole.RotorAngle <= 2 * Math.PI)) ||
                        ((0 <= hole.RotorAngle) && (hole.RotorAngle <= EANorm));
            }
        }
        /// <summary>
        /// Returns true when no sector is set. Otherwise it checks one sector edge against the
        /// hole's side facing it.
        /// </summary>
        bool RadialHoleClearanceAtThetaToAngleDistanceOK(bool LowerAngleEdge, Legacy.DrilledHole Hole)
        {
            if (Hole.Rotor.StartAngle == Hole.Rotor.EndAngle) return true;

            double dist = RadialHoleToSectorEdgeDistance(LowerAngleEdge, Hole);

            if (LowerAngleEdge)
            {
                // The sign shows which side of the edge line the hole edge lies on. At the lower
                // edge it must be on the non-negative side, at the upper edge on the non-positive
                // side, and in both cases at least one minimum wall away. With a wall of 3, a
                // distance of 2.5 fails, and -4 at the lower edge fails for being on the wrong
                // side.
                return ((dist >= 0) && (Math.Abs(dist) >= Hole.MinWallThickness.ModelUnitsValue));
            }
            else
            {
                return ((dist <= 0) && (Math.Abs(dist) >= Hole.MinWallThickness.ModelUnitsValue));
            }
        }

        bool RadialHoleToRadialHoleClearanceOK(Legacy.DrilledHole hole1, Legacy.DrilledHole hole2)
        {
            // Two holes at exactly the same angle always fail, whatever their corner distance.
            if (hole1.RotorAngle == hole2.RotorAngle) return false;

            double dist = RadialHoleToRadialHoleClearance(hole1, hole2);

            // The limit is hole1's minimum wall thickness.
            bool ok = dist >= hole1.MinWallThickness.ModelUnitsValue;

            return ok;
        }
        /// <summary>
        /// Returns the straight-line distance between the corners of the two holes that face each
        /// other.
        /// </summary>
        double RadialHoleToRadialHoleClearance(Legacy.DrilledHole hole1, Legacy.DrilledHole hole2)
        {
            double angDiff = MathUtil.NormalizedAngle(hole2.RotorAngle - hole1.RotorAngle);
            // hole1 counts as the lower hole when hole2 lies less than half a turn ahead of it.
            // With hole1 at 10° and hole2 at 40° the difference is 30°, so hole1 is lower. The
            // corners taken are hole1's on the side toward hole2 and hole2's on the opposite side.
            bool hole1IsLower = angDiff < Math.PI;

            Vector2D hole1Near, hole2Near;

            hole1Near = hole1.GetCorner(hole1IsLower);
            hole2Near = hole2.GetCorner(!hole1IsLower);

            double D = Vector2D.Distance(hole1Near, hole2Near);

            return D;
        }

        /// <summary>
        /// Returns the signed distance from one side edge of a radial hole to the line of one
        /// sector edge.
        /// </summary>
        double RadialHoleToSectorEdgeDistance(bool LowerAngleCylEdge, Legacy.DrilledHole Hole)
        {
            Vector2D rotorCenter;
            Vector2D edgePoint = new Vector2D();
            Vector2D holeEdge = new Vector2D();
            Vector2D holeCenter = new Vector2D();
            Vector2D halfDrillOffset = new Vector2D();

            double edgeAngle;
            // The lower edge uses the sector start angle and the upper edge uses the sector end
            // angle.
            if (LowerAngleCylEdge)
                edgeAngle = Hole.Rotor.StartAngle;
            else
                edgeAngle = Hole.Rotor.EndAngle;

            rotorCenter = new Vector2D(0.0d, 0.0d);
            edgePoint.SetPolarValue(Hole.Rotor.PhysicalRadius.ModelUnitsValue, edgeAngle);
            // The hole centre sits CylDepth in from the rotor's physical radius, along the hole's
            // rotor angle.
            holeCenter.SetPolarValue(Hole.Rotor.PhysicalRadius.ModelUnitsValue - Hole.CylDepth, Hole.RotorAngle);

            // The half-drill offset is perpendicular to the hole's rotor angle: -90° when
            // measuring to the lower edge and +90° to the upper one. This picks the side of the
            // hole that faces the edge.
            if (LowerAngleCylEdge)
            {
                halfDrillOffset.SetPolarValue(Hole.Drill.Diameter.ModelUnitsValue / 2, NPA(Hole.RotorAngle - Math.PI / 2));
            }
            else
            {
                halfDrillOffset.SetPolarValue(Hole.Drill.Diameter.ModelUnitsValue / 2, NPA(Hole.RotorAngle + Math.PI / 2));
            }

            holeEdge = holeCenter + halfDrillOffset;

            // signed distance of the hole edge from the line through the rotor center and the sector edge point
            double dist = ((rotorCenter.Y - edgePoint.Y) * holeEdge.X + (edgePoint.X - rotorCenter.X) * holeEdge.Y + (rotorCenter.X * edgePoint.Y - edgePoint.X * rotorCenter.Y))
                / Math.Sqrt(Math.Pow(edgePoint.X - rotorCenter.X, 2) + Math.Pow(edgePoint.Y - rotorCenter.Y, 2));

            // The line starts at the origin, so the formula reduces to the cross product of edge
            // point and hole edge divided by the physical radius. A positive value means the hole
            // edge lies counterclockwise of the edge line. Edge point (10, 0) and hole edge (5, 2)
            // give 20 / 10 = 2. A physical radius of zero makes the divisor zero.
            return dist;
        }

        #endregion

        #endregion

        #region Balance Calculations
        /// <summary>
        /// Picks the left-plane correction. The first argument is true for removing mass and false
        /// for adding it. Nothing is calculated when calculations are disabled or the measurement
        /// data is not ready. An unknown mode or pattern only logs an error.
        /// </summary>
        public void CalculateLeftUnbalanceCorrectionPattern()
        {
            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftUnbalanceCorrectionPattern Calculations disabled return.");
                    return;
                }
            }

            // This check runs outside the lock, after the disabled check.
            if (!MEAS.MeasurementDataOKForCalcs)
                return;

            switch (LeftPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    switch (LeftPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern(true, CorrectionPlanes.LeftPlane);
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern(true, CorrectionPlanes.LeftPlane);
                            break;
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern(true, CorrectionPlanes.LeftPlane);
                            break;
                        default:
                            logger.Error("ERROR: unknown Sub Mass hole pattern value in CalculateLeftUnbalanceCorrectionPattern: {0}", LeftPlaneCorrectionHolePattern);
                            break;
                    }
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    switch (LeftPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern(false, CorrectionPlanes.LeftPlane);
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern(false, CorrectionPlanes.LeftPlane);
                            break;
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern(false, CorrectionPlanes.LeftPlane);
                            break;
                        default:
                            logger.Error("ERROR: unknown Add Mass hole pattern value in CalculateLeftUnbalanceCorrectionPattern: {0}", LeftPlaneCorrectionHolePattern);
                            break;
                    }
                    break;
                // Rotate mode does not look at the hole pattern setting.
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    logger.Info("Balance solution requires SHIFTing the Left Plane unbalance angle.");
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.LeftPlane);
                    break;
                default:
                    logger.Error("ERROR: Unknown Correction Mode in CalculateLeftUnbalanceCorrectionPattern: {0}", LeftPlaneUBCorrectionMode);
                    break;
            }

        }

        /// <summary>
        /// Mirrors the left-plane method, using the right-plane mode and pattern.
        /// </summary>
        public void CalculateRightUnbalanceCorrectionPattern()
        {
            lock (Legacy.Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightUnbalanceCorrectionPattern Calculations disabled return.");
                    return;
                }
            }
            if (!MEAS.MeasurementDataOKForCalcs)
                return;

            switch (RightPlaneUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:
                    switch (RightPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern(true, CorrectionPlanes.RightPlane);
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern(true, CorrectionPlanes.RightPlane);
                            break;
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern(true, CorrectionPlanes.RightPlane);
                            break;
                        default:
                            logger.Error("ERROR: unknown Sub Mass hole pattern value in CalculateRightUnbalanceCorrectionPattern: {0}", RightPlaneCorrectionHolePattern);
                            break;
                    }
                    break;
                case UBCorrectionMode.UBCorrectionAddMass:
                    switch (RightPlaneCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern(false, CorrectionPlanes.RightPlane);
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern(false, CorrectionPlanes.RightPlane);
                            break;
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern(false, CorrectionPlanes.RightPlane);
                            break;
                        default:
                            logger.Error("ERROR: unknown Add Mass hole pattern value in CalculateRightUnbalanceCorrectionPattern: {0}", RightPlaneCorrectionHolePattern);
                            break;
                    }
                    break;
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    logger.Info("Balance solution requires SHIFTing the Right Plane unbalance angle.");
                    CalculateUBVectorRotateAddMassCorrection(CorrectionPlanes.RightPlane);
                    break;
                default:
                    logger.Error("ERROR: Unknown Correction Mode in CalculateRightUnbalanceCorrectionPattern: {0}", RightPlaneUBCorrectionMode);
                    break;
            }

        }
        #endregion

        #endregion
    }

}
