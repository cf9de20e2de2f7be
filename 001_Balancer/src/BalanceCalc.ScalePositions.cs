/*
 * Keeps the display positions of the left and right correction planes, the mass center and the two
 * couple planes on a scale running from zero to PlaneLocationsScaleMax, along with angle helpers
 * and the correction entry points. Plane offset setters write into the shared planes object and
 * then recompute that plane's scale position. The couple positions are derived from
 * CMScalePosition, so the mass center has to be placed first. CalculateCorrections runs the
 * unbalance pipeline only when measurement data exists, and it refreshes every scale position
 * afterward either way. CalculateMeasurementResults chains the moment vector, corrections, static
 * results and couple results in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media.Media3D;
using NLog;
using Utilities;
using PhysicsUnits;
using Balancer.Legacy;
using Balancer.Utilities;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged

    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private static Logger mLogger = LogManager.GetLogger("MeasLogger");

        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public double LeftCoupleScalePosition
        {
            get { return (this._leftCouplePlaneScalePosition); }
            set
            {
                this._leftCouplePlaneScalePosition = value;
                this.NotifyPropertyChanged(() => this.LeftCoupleScalePosition);
            }
        }


        /// <summary>
        /// Places the left couple plane half the couple spacing to the left of the mass center,
        /// clamped into [0, PlaneLocationsScaleMax]. With the mass center at 40 and a spacing of 20
        /// it lands at 30; with the mass center at 5 the raw -5 becomes 0. It reads
        /// CMScalePosition, so that value must be current before this is called.
        /// </summary>
        public void CalculateLeftCoupleScalePosition()
        {
            double x = ((this.CMScalePosition - this.CoupleSpacing.ModelUnitsValue / 2));

            if (x < 0)
            {
                x = 0;
            }
            if (x > this.PlaneLocationsScaleMax)
            {
                x = this.PlaneLocationsScaleMax;
            }

            this.LeftCoupleScalePosition = x;
        }


        public double RightCoupleScalePosition
        {
            get
            {
                return (this._rightCouplePlaneScalePosition);
            }
            set
            {
                this._rightCouplePlaneScalePosition = value;
                this.NotifyPropertyChanged(() => this.RightCoupleScalePosition);
            }
        }

        /// <summary>
        /// Mirrors the left calculation with mass center plus half the spacing, so a mass center of
        /// 40 and a spacing of 20 give 50. A value past the scale maximum is cut back to that
        /// maximum.
        /// </summary>
        public void CalculateRightCoupleScalePosition()
        {
            double x = ((this.CMScalePosition + this.CoupleSpacing.ModelUnitsValue / 2));

            if (x < 0)
            {
                x = 0;
            }
            if (x > this.PlaneLocationsScaleMax)
            {
                x = this.PlaneLocationsScaleMax;
            }

            this.RightCoupleScalePosition = x;
        }

        /// <summary>
        /// Because it is static, this radius and the couple radius below are each a single value
        /// shared by every BalanceCalc instance.
        /// </summary>
        private static Length _staticUnbalanceCorrectionRadius = new Length();

        private static Length _coupleCorrectionRadius = new Length();

        /// <summary>
        /// Distance of the left plane from the left sensor, stored in the shared planes object. The
        /// setter returns early on an unchanged value, so no notification or scale update fires in
        /// that case.
        /// </summary>
        public double LeftPlaneOffsetFromLeftSensor
        {
            get { return planes.LeftPlane.OffsetFromSensor; }
            set
            {
                double _left = value;

                if (_left == planes.LeftPlane.OffsetFromSensor) // Skip this if no change
                    return;
                
                // Spacing minus the right offset is where the right plane sits, measured from the
                // left sensor. Reaching or passing that point pulls the left plane back to the
                // minimum separation before it. Example: spacing 100, right offset 20, minimum 5
                // and a requested 85 give 75.
                if (_left >= CurrentSensorSetSpacing  - RightPlaneOffsetFromRightSensor)
                {
                    _left = CurrentSensorSetSpacing  - RightPlaneOffsetFromRightSensor
                        - this._minSeparation.ModelUnitsValue;
                    logger.Warn("Attempted to move Left Plane past Right Plane position");
                }

                planes.LeftPlane.OffsetFromSensor = _left;
                this.NotifyPropertyChanged(() => this.LeftPlaneOffsetFromLeftSensor);
                // The scale position follows the clamped offset, not the requested one.
                LeftPlaneScalePosition = CalculateLeftPlaneScalePosition(_left);
            }
        }



        public double RightPlaneOffsetFromRightSensor
        {
            get { return planes.RightPlane.OffsetFromSensor; }
            set
            {
                double _right = value;
                
                if (_right == planes.RightPlane.OffsetFromSensor) // Skip this if no change
                    return;
                
                // The right plane sits at spacing minus its offset from the left sensor. If that
                // reaches or falls below the left offset, the right offset is reduced so the gap
                // equals the minimum separation. Example: spacing 100, left offset 30, minimum 5
                // and a requested 75 give 65, which puts the plane at 35.
                if (CurrentSensorSetSpacing - _right <= LeftPlaneOffsetFromLeftSensor)
                {
                    _right = CurrentSensorSetSpacing - LeftPlaneOffsetFromLeftSensor
                        - this._minSeparation.ModelUnitsValue;
                    logger.Warn("Attempted to move Right Plane past Left Plane position");
                }

                planes.RightPlane.OffsetFromSensor = _right;
                this.NotifyPropertyChanged(() => this.RightPlaneOffsetFromRightSensor);
                RightPlaneScalePosition = CalculateRightPlaneScalePosition(_right);
            }
        }

        public double CMScalePosition
        {
            get { return cmScalePosition; }
            set 
            {
                cmScalePosition = value;
                this.NotifyPropertyChanged(() => this.CMScalePosition);
            }
        }

        /// <summary>
        /// The branch follows the CMPositionType property. Centered gives half of
        /// planeLocationsScale, so a scale of 200 gives 100. Any other type adds cmOffsetLeft to
        /// leftSensor and clamps the sum into [0, PlaneLocationsScaleMax], so 30 plus 50 with a
        /// maximum of 60 gives 60.
        /// </summary>
        public double CalculateCMScalePosition(CMPositions positionType, double planeLocationsScale,  double leftSensor, double cmOffsetLeft)
        {

            if (CMPositionType == CMPositions.Centered)
            {
                //place at middle of scale, 


                return  (planeLocationsScale / 2);

            }
            else
            {
            
                //machinelocated CM
                double result = MathUtil.Clamp(leftSensor + cmOffsetLeft, 0, this.PlaneLocationsScaleMax);

                return result;
                

            }
        }




        /// <summary>
        /// The getter wraps the plane's model-unit radius in a new Length on each read, so changing
        /// the returned object leaves the plane untouched. The setter also notifies the scaled
        /// radius and diameter, which are computed from this radius, and the rotor.
        /// </summary>
        public Length LeftPlaneCorrectionRadius
        { 
            get { return new Length(planes.LeftPlane.CorrectionRadius); }
            set 
            { 
                planes.LeftPlane.CorrectionRadius = value.ModelUnitsValue;
                this.NotifyPropertyChanged(() => LeftPlaneCorrectionRadius);
                this.NotifyPropertyChanged(() => this.LeftPlaneScaledCorrectionRadius);
                this.NotifyPropertyChanged(() => this.LeftPlaneScaledCorrectionDiameter);
                this.NotifyPropertyChanged(() => LeftPlaneRotor);
            } 
        }

        public Length RightPlaneCorrectionRadius
        { 
            get { return new Length(planes.RightPlane.CorrectionRadius); }
            set 
            { 
                planes.RightPlane.CorrectionRadius = value.ModelUnitsValue;
                this.NotifyPropertyChanged(() => RightPlaneCorrectionRadius);
                this.NotifyPropertyChanged(() => this.RightPlaneScaledCorrectionRadius);
                this.NotifyPropertyChanged(() => this.RightPlaneScaledCorrectionDiameter);
                this.NotifyPropertyChanged(() => RightPlaneRotor);
            } 
        }


        /// <summary>
        /// Divides the radius by the maximum and clamps the quotient into [50, 150]. Both arguments
        /// must be in the same unit for the quotient to mean anything.
        /// </summary>
        private double PlaneScaledCorrectionRadius(double CorrectionRadius, double MaxRadius)
        {
            return (Math.Max(50.0, Math.Min(150, CorrectionRadius / MaxRadius)));
        }


        /// <summary>
        /// Both radii are converted to the current view length unit before the ratio is taken.
        /// </summary>
        public double LeftPlaneScaledCorrectionRadius
        { get { return PlaneScaledCorrectionRadius(ViewModel.ViewUnits.ToView(LeftPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit), ViewModel.ViewUnits.ToView(MACHINE.MaxPartRadius.ModelUnitsValue, units.LengthViewUnit)); }  }

        public double RightPlaneScaledCorrectionRadius
        { get { return PlaneScaledCorrectionRadius(ViewModel.ViewUnits.ToView(RightPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit), ViewModel.ViewUnits.ToView(MACHINE.MaxPartRadius.ModelUnitsValue, units.LengthViewUnit)); } }

        /// <summary>
        /// Twice the clamped radius, so the result lies in [100, 300].
        /// </summary>
        public double LeftPlaneScaledCorrectionDiameter
        { get { return LeftPlaneScaledCorrectionRadius * 2; } }

        public double RightPlaneScaledCorrectionDiameter
        { get { return RightPlaneScaledCorrectionRadius * 2; } }

        /// <summary>
        /// Normalizes an angle in radians into [0, 2π). The first % keeps the sign of a negative
        /// input, adding 2π makes it positive, and the second % folds it back into range, so -π/2
        /// becomes 3π/2.
        /// </summary>
        private double NPA(double Ang)
        {
            return ((Ang % (2.0 * Math.PI)) + (2.0 * Math.PI)) % (2.0 * Math.PI);
        }

        private double SmallestDeltaAngle(double A1, double A2)
        {
            double Diff2Pi;

            double ang1 = NPA(A1);
            double ang2 = NPA(A2);

            // Acos of the unit-vector dot product gives the unsigned gap in [0, π], so 350° and
            // 10° come out 20° apart. Rounding can take the product just past ±1, so it is kept
            // within [-1, 1].
            Diff2Pi = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Math.Cos(ang1) * Math.Cos(ang2) + Math.Sin(ang1) * Math.Sin(ang2))));

            return Diff2Pi;

        }

        /// <summary>
        /// Converts both ends to radians and the result back to degrees. A start of 350 and an end
        /// of 10 give +20; a start of 10 and an end of 350 give -20.
        /// </summary>
        private double SignedDeltaAngleDegrees(double StartAngle, double EndAngle)
        {
            return RadiansToDegrees(SignedDeltaAngle(DegreesToRadians(StartAngle), DegreesToRadians(EndAngle)));
        }

        private double SignedDeltaAngle(double StartAngle, double EndAngle)
        {
            // Atan2 of the sine and cosine of the raw difference wraps it into (-π, π]. The sign
            // therefore gives the shorter turning direction, however many whole turns the inputs
            // include.
            return Math.Atan2(Math.Sin(EndAngle - StartAngle), Math.Cos(EndAngle - StartAngle));
        }

        private double RadiansPerSec(int RPM)
        {
            // Converts revolutions per minute to radians per second, so 60 RPM gives 2π.
            return ((RPM * 2 * Math.PI) / 60);
        }

        private double SIOmegaSquared(double RPM)
        {
            // Square of the angular speed in rad/s, so 600 RPM gives (20π)², about 3948.
            return Math.Pow((RPM * 2 * Math.PI) / 60, 2);
        }


        public double RadiansToDegrees(double rads)
        {
            return ((rads * 360.0) / (2.0 * Math.PI));
        }

        public double DegreesToRadians(double degrees)
        {
            return ((degrees * 2.0 * Math.PI) / 360.0);
        }


        /// <summary>
        /// Builds a single left-plane hole and publishes it. The correction vector takes the hole's
        /// filled net moment magnitude at the hole's rotor angle, and the stored correction moment
        /// is that vector negated. The pattern is reduced to just this hole, and the public list
        /// receives a new List copy, so later edits to _correctionHolePattern do not alter it.
        /// </summary>
        private void test()
        {

            DrilledHole hole = getHole();
            UnitsVector2D correctionVec = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
            correctionVec.SetPolarValue(hole.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, hole.RotorAngle);
            LeftPlaneOneHoleCorrectionMomentVector = correctionVec * -1.0;
            LeftPlaneOneHoleHoleOneAngleOutput = correctionVec.Angle;
            LeftPlaneOneHoleHoleOneDepth = hole.Depth;
            _correctionHolePattern.Clear();
            _correctionHolePattern.Add(hole);
            LeftPlaneOneHoleCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);

        }

        private DrilledHole getHole()
        {
            // Sets the hole at the input angle with no fill, uses the drill clearance as the
            // minimum wall, and gives it the left correction radius. Its radial depth is then
            // sized from the negated target moment, built from the UBCorrectionPercentage share of
            // LeftPlaneMomentVector; for example, 80 scales the vector by 0.8.
            DrilledHole hole = new DrilledHole(LeftPlaneHoleOrientation, MODEL.DRILL, LeftPlaneRotor, VM);
            hole.MinWallThickness.ModelUnitsValue = this.MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
            hole.RotorAngle = LeftOneHoleHoleOneInputAngle;
            hole.FillType = HoleFillTypes.NoFill;
            hole.Rotor.CorrectionRadius = this.LeftPlaneCorrectionRadius.ModelUnitsValue;
            hole.SetRadialDepthFromMoment(-getTargetHoleMoment(UBCorrectionPercentage / 100.0 * LeftPlaneMomentVector, hole.RotorAngle));
            return hole;
        }

        //amount of correction moment for hole at specified angle (correct as long as hole position is within 1/2 a hole of correction angle
        private double getTargetHoleMoment(UnitsVector2D ubMomentVector, double angle)
        {
            // Divides the moment magnitude by the cosine of the gap between the hole angle and the
            // unbalance angle, so the hole's component along the unbalance matches it. A magnitude
            // of 10 with a 60° gap gives 20. The gap is unsigned, and as it nears 90° the divisor
            // nears zero and the result grows without bound.
            return ubMomentVector.MomentUnit.ModelUnitsValue / Math.Cos(SmallestDeltaAngle(angle, ubMomentVector.Angle));
        }


        public void CalculateCorrections()
        {
            // Permissible residual unbalances are recalculated before anything else, even when
            // there is no measurement data.
            CalculatePermissibleResidualUnbalances();

            if (MEAS.MData != null)
            {
                MEAS.RPTS.MeasLogInfo.SetTolerances(RotorMassMagnitude, RotorMassInputUnit, RotorGrade, RotorServiceMaxRPM, CMPositionType, rotor.MassCenterOffsetFromLeft,
                    ViewModel.ViewUnits.ToView(LeftTolerancePlaneUnbalanceTolerance, units.MomentViewUnit),
                    ViewModel.ViewUnits.ToView(RightTolerancePlaneUnbalanceTolerance, units.MomentViewUnit),
                    ViewModel.ViewUnits.ToView(StaticUnbalanceTolerance, units.MomentViewUnit));

                CalculateLeftPlaneMassAndMomentVector();
                CalculateRightPlaneMassAndMomentVector();

                // Each mode is chosen from its unbalance vector before its pattern reads it.
                SetLeftCorrectionModeFromLeftUBVector();
                SetRightCorrectionModeFromRightUBVector();
                SetStaticBalanceCorrectionModeFromStaticUBVector();

                CalculateLeftUnbalanceCorrectionPattern();
                CalculateRightUnbalanceCorrectionPattern();
                CalculateStaticUnbalanceCorrectionPattern();

                CalculateLeftPlaneProBalSectorizedMassVectors();
                CalculateRightPlaneProBalSectorizedMassVectors();
            }
            LeftPlaneScalePosition = CalculateLeftPlaneScalePosition(LeftPlaneOffsetFromLeftSensor);
            RightPlaneScalePosition = CalculateRightPlaneScalePosition(this.RightPlaneOffsetFromRightSensor);
            // Must run before the two couple calculations, which read CMScalePosition.
            this.CMScalePosition = CalculateCMScalePosition(this.CMPositionType ,this.PlaneLocationsScaleMax, this.LeftPlaneOffsetFromLeftSensor, this.CMOffsetFromLeftTolerancePlane);

            CalculateLeftCoupleScalePosition();
            CalculateRightCoupleScalePosition();
        }

        /// <summary>
        /// Every result of MData's calibrated sensor moment vectors, after a measurement and after
        /// a saved one is loaded: the unbalance moment, the corrections with the left and right
        /// planes, then the static and couple vectors with their sectorized vectors, as the
        /// AddMass branches calculate them.
        /// </summary>
        public void CalculateMeasurementResults()
        {
            CalculateUnbalanceMomentVector();
            CalculateCorrections();
            CalculateStaticUnbalanceMassVector();
            CalculateStaticUnbalanceSectorizedMassVectors();
            CalculateCoupledMassVectors();
            CalculateLeftCoupleSectorizedMassVectors();
            CalculateRightCoupleSectorizedMassVectors();
        }
    }
}
