/*
 * Turns the two calibrated sensor moment vectors held in MEAS.MData into the rotor's balancing
 * results: the total unbalance moment, the static unbalance mass, the left and right plane
 * correction masses and moments, and the couple correction masses. Each Calculate method first
 * checks MEAS.CalculationsDisabled under Measurement.CalculationsLock, then writes its result to a
 * backing field, copies magnitudes, angles and unit symbols into MEAS.RPTS.MeasLogInfo for
 * reports, and raises property-change notifications. CalculateStaticUnbalanceMassVector reuses
 * _unbalanceMomentVector, so CalculateUnbalanceMomentVector has to run before it. The sectorizing
 * methods then split an already computed mass vector into two masses placed on the edges of an
 * angular sector. The property region exposes auto-pattern values with private setters.
 */
using System;
using Utilities;
using System.Diagnostics;
using NLog;
using System.Xml.Schema;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Windows;
using InputPanels;
using PhysicsUnits;
using System.Xml.XPath;
using Balancer.Legacy;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        #region PROPERTIES



        #region AUTOPATTERN PROPERTIES

        #region Left Plane AutoPattern Properties

        public Length LeftPlaneAutoPatternHoleDepth
        {
            // The getter returns a clone and the setter stores a clone, so neither the caller's
            // object nor one handed out later can change the stored hole depth. The same pattern
            // is used for every Length auto-pattern property below.
            get { return _leftPlaneAutoPatternHoleDepth.Clone(); }
            private set
            {
                _leftPlaneAutoPatternHoleDepth = value.Clone();
                // The lambda form lets NotifyPropertyChanged take the property name from the
                // expression rather than from a string literal.
                NotifyPropertyChanged(() => LeftPlaneAutoPatternHoleDepth);
            }
        }

        public Length LeftPlaneAutoPatternAxialHoleRotorRadius
        {
            get { return _leftPlaneAutoPatternAxialHoleRotorRadius.Clone(); }
            private set
            {
                _leftPlaneAutoPatternAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneAutoPatternAxialHoleRotorRadius);
            }
        }
        #endregion

        #region Right Plane AutoPattern Properties

        /// <summary>
        /// Unlike the Length properties, this vector is stored and returned by reference, with no
        /// clone.
        /// </summary>
        public UnitsVector2D RightPlaneAutoPatternCorrectionMomentVector
        {
            get { return _rightPlaneAutoPatternCorrectionMomentVector; }
            private set
            {
                _rightPlaneAutoPatternCorrectionMomentVector = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternCorrectionMomentVector);
                // Setting the correction moment also recomputes the right plane's predicted
                // unbalance moment, so the prediction follows every assignment. The field is
                // stored and the change is raised first, so the recalculation reads the new value.
                CalculateRightPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// The hole count, first, delta and last angle properties only store the value and raise a
        /// notification. They do not recompute the other pattern values, so whatever sets them must
        /// keep them consistent.
        /// </summary>
        public int RightPlaneAutoPatternNumHoles
        {
            get { return _rightPlaneAutoPatternNumHoles; }
            private set
            {
                _rightPlaneAutoPatternNumHoles = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternNumHoles);
            }
        }

        public double RightPlaneAutoPatternFirstHoleAngle
        {
            get { return _rightPlaneAutoPatternFirstHoleAngle; }
            private set
            {
                _rightPlaneAutoPatternFirstHoleAngle = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternFirstHoleAngle);
            }
        }

        public double RightPlaneAutoPatternDeltaAngle
        {
            get { return _rightPlaneAutoPatternDeltaAngle; }
            private set
            {
                _rightPlaneAutoPatternDeltaAngle = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternDeltaAngle);
            }
        }


        public double RightPlaneAutoPatternLastHoleAngle
        {
            get { return _rightPlaneAutoPatternLastHoleAngle; }
            private set
            {
                _rightPlaneAutoPatternLastHoleAngle = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternLastHoleAngle);
            }
        }

        public Length RightPlaneAutoPatternHoleDepth
        {
            get { return _rightPlaneAutoPatternHoleDepth.Clone(); }
            private set
            {
                _rightPlaneAutoPatternHoleDepth = value.Clone();
                NotifyPropertyChanged(() => RightPlaneAutoPatternHoleDepth);
            }
        }

        public Length RightPlaneAutoPatternAxialHoleRotorRadius
        {
            get { return _rightPlaneAutoPatternAxialHoleRotorRadius.Clone(); }
            private set
            {
                _rightPlaneAutoPatternAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => RightPlaneAutoPatternAxialHoleRotorRadius);
            }
        }
        #endregion

        #region Static Balance AutoPattern Properties

        public UnitsVector2D StaticBalanceAutoPatternCorrectionMomentVector
        {
            get { return _staticBalanceAutoPatternCorrectionMomentVector; }
            private set
            {
                _staticBalanceAutoPatternCorrectionMomentVector = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternCorrectionMomentVector);
                // This is the static-balance counterpart of the right plane setter above.
                // Assigning a new correction moment triggers
                // CalculateStaticBalancePredictedUBMomentVector right after the notification.
                CalculateStaticBalancePredictedUBMomentVector();
            }
        }

        public int StaticBalanceAutoPatternNumHoles
        {
            get { return _staticBalanceAutoPatternNumHoles; }
            private set
            {
                _staticBalanceAutoPatternNumHoles = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternNumHoles);
            }
        }

        public double StaticBalanceAutoPatternFirstHoleAngle
        {
            get { return _staticBalanceAutoPatternFirstHoleAngle; }
            private set
            {
                _staticBalanceAutoPatternFirstHoleAngle = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternFirstHoleAngle);
            }
        }

        public double StaticBalanceAutoPatternDeltaAngle
        {
            get { return _staticBalanceAutoPatternDeltaAngle; }
            private set
            {
                _staticBalanceAutoPatternDeltaAngle = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternDeltaAngle);
            }
        }


        public double StaticBalanceAutoPatternLastHoleAngle
        {
            get { return _staticBalanceAutoPatternLastHoleAngle; }
            private set
            {
                _staticBalanceAutoPatternLastHoleAngle = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternLastHoleAngle);
            }
        }

        public Length StaticBalanceAutoPatternHoleDepth
        {
            get { return _staticBalanceAutoPatternHoleDepth.Clone(); }
            private set
            {
                _staticBalanceAutoPatternHoleDepth = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceAutoPatternHoleDepth);
            }
        }

        public Length StaticBalanceAutoPatternAxialHoleRotorRadius
        {
            get { return _staticBalanceAutoPatternAxialHoleRotorRadius.Clone(); }
            private set
            {
                _staticBalanceAutoPatternAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceAutoPatternAxialHoleRotorRadius);
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// These six read-only flags are derived from the plane orientation enums and give bindings
        /// a true or false result per orientation. Nothing in this file raises a change for them.
        /// </summary>
        public bool LeftPlaneHoleOrientationIsAxial { get { return (LeftPlaneHoleOrientation == HoleOrientations.Axial); } }
        public bool RightPlaneHoleOrientationIsAxial { get { return (RightPlaneHoleOrientation == HoleOrientations.Axial); } }
        public bool StaticBalanceHoleOrientationIsAxial { get { return (StaticBalanceHoleOrientation == HoleOrientations.Axial); } }
        public bool LeftPlaneHoleOrientationIsRadial { get { return (LeftPlaneHoleOrientation == HoleOrientations.Radial); } }
        public bool RightPlaneHoleOrientationIsRadial { get { return (RightPlaneHoleOrientation == HoleOrientations.Radial); } }
        public bool StaticBalanceHoleOrientationIsRadial { get { return (StaticBalanceHoleOrientation == HoleOrientations.Radial); } }
        #endregion

        #region PUBLIC METHODS

        public void CalculateUnbalanceMomentVector()
        {
            logger.Debug(" CalculateUnbalanceMomentVector called");

            // Only the disabled-flag check runs inside the lock. The lock is released before the
            // calculation below, so the lock guards reading the flag, not the whole computation.
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateUnbalanceMomentVector Calculations disabled return.");
                    return;
                }
            }
            // Unlike the other Calculate methods, this one also returns quietly when the
            // measurement data is not ready for calculations. It does not check MeasLogInfo.
            if (!MEAS.MeasurementDataOKForCalcs) return;

            // The total unbalance moment is the vector sum of the left and right sensor moments.
            // For example, moments of (1, 0) and (0, 1) give (1, 1), magnitude about 1.414 at 45
            // degrees.
            _unbalanceMomentVector = MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector + MEAS.MData.RightSensorOperatorCalibratedSIMomentVector;

            mLogger.Debug("UnBalanceMomentVector = {0}", _unbalanceMomentVector.ToStringPolarDegrees());
            // The magnitude goes to the report in the configured moment view unit. The angle below
            // is written in degrees with a fixed "degrees" symbol instead of going through the
            // angle view unit.
            MEAS.RPTS.MeasLogInfo.UnBalMomentMag = Balancer.ViewModel.ViewUnits.ToView(_unbalanceMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.UnBalMomentMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit);

            MEAS.RPTS.MeasLogInfo.UnBalMomentAng = _unbalanceMomentVector.AngleDegrees;
            MEAS.RPTS.MeasLogInfo.UnBalMomentAngSymbol = "degrees";
            NotifyPropertyChanged(() => UnbalanceMomentVector);
            logger.Debug(" CalculateUnbalanceMomentVector EXITING");

        }

        /// <summary>
        /// Reads _unbalanceMomentVector as last set by CalculateUnbalanceMomentVector. If that
        /// method has not run for the current data, the result is stale.
        /// </summary>
        public void CalculateStaticUnbalanceMassVector()
        {
            logger.Debug(" CalculateStaticUnbalanceMassVector called");
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateStaticUnbalanceMassVector Calculations disabled return.");
                    return;
                }
            }

            if (MEAS.RPTS.MeasLogInfo == null)
            {
                logger.Warn("Cannot calculate static unbalance; no measurement info.");
                return;
            }
            // Copies the unbalance moment into a new vector tagged as Mass. Dividing by the static
            // correction radius then gives the mass needed at that radius. For example, a 0.5
            // moment over a 0.1 radius gives 5, in model units.
            _staticUnbalanceMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, _unbalanceMomentVector);
            _staticUnbalanceMassVector /= StaticUnbalanceCorrectionRadius.ModelUnitsValue;
            // The division changes X and Y but not the stored unit value, so the magnitude is
            // written back into MassUnit. Report and display code read the mass from there.
            _staticUnbalanceMassVector.MassUnit.ModelUnitsValue = _staticUnbalanceMassVector.Magnitude;
            mLogger.Debug("StaticUnbalanceVector = {0}", _staticUnbalanceMassVector.ToStringPolarDegrees());

            MEAS.RPTS.MeasLogInfo.SBRadius = Balancer.ViewModel.ViewUnits.ToView(StaticUnbalanceCorrectionRadius.ModelUnitsValue, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.SBRadiusSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.SBMassMag = Balancer.ViewModel.ViewUnits.ToView(_staticUnbalanceMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.SBMassMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);

            MEAS.RPTS.MeasLogInfo.SBMassAng = _staticUnbalanceMassVector.AngleDegrees;
            MEAS.RPTS.MeasLogInfo.SBMassAngSymbol = "degrees";
            NotifyPropertyChanged(() => StaticUnbalanceMassVector);
            logger.Debug(" CalculateStaticUnbalanceMassVector EXITING");
        }

        public void CalculateLeftPlaneMassAndMomentVector()
        {
            logger.Debug(" CalculateLeftPlaneMassVector called");

            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftPlaneMassVector Calculations disabled return.");
                    return;
                }
            }
            if (MEAS.RPTS.MeasLogInfo == null)
            {
                logger.Warn("Cannot calculate left unbalance; no measurement info.");
                return;
            }
            // a is the left correction plane's offset from the left sensor, c is the right plane's
            // offset from the right sensor, and b is what is left of the sensor spacing, that is,
            // the distance between the two correction planes.
            double aDist = LeftPlaneOffsetFromLeftSensor;
            double cDist = RightPlaneOffsetFromRightSensor;
            double bDist = CurrentSensorSetSpacing - aDist - cDist;

            // The sensor spacings and plane offsets are logged here, in the left plane method
            // only. The right plane method does not repeat them.
            MEAS.RPTS.MeasLogInfo.Sensor1To2Spacing = Balancer.ViewModel.ViewUnits.ToView(SENS.Sensor1To2Spacing, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.Sensor2To3Spacing = Balancer.ViewModel.ViewUnits.ToView(SENS.Sensor2To3Spacing, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.Sensor1To3Spacing = Balancer.ViewModel.ViewUnits.ToView(SENS.Sensor1To3Spacing, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.LPOffsetFromLS = Balancer.ViewModel.ViewUnits.ToView(LeftPlaneOffsetFromLeftSensor, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.RPOffsetFromRS = Balancer.ViewModel.ViewUnits.ToView(RightPlaneOffsetFromRightSensor, units.LengthViewUnit);

            logger.Trace("aDist = {0}", aDist);
            logger.Trace("cDist = {0}", cDist);
            logger.Trace("bDist = {0}", bDist);

            mLogger.Trace("LeftPlaneRadius = {0}", LeftPlaneCorrectionRadius.ModelUnitsValue);
            MEAS.RPTS.MeasLogInfo.LPCRadius = Balancer.ViewModel.ViewUnits.ToView(LeftPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.LPCRadiusSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.LengthViewUnit);
            // Moment balance about the right plane gives the left correction mass. With spacing
            // 1.0, a=0.1 and c=0.2, b is 0.7, and the expression becomes (0.2·MR −
            // 0.8·ML)/(0.7·r). A b of zero, when the offsets use up the whole spacing, divides by
            // zero.
            UnitsVector2D vecL = (cDist * MEAS.MData.RightSensorOperatorCalibratedSIMomentVector - (aDist + bDist) * MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector) / (bDist * LeftPlaneCorrectionRadius.ModelUnitsValue);
            // The sign is flipped so that the result is the mass to use for correction rather than
            // the unbalance itself, giving (0.8·ML − 0.2·MR)/(0.7·r) in the example above.
            vecL *= -1;
            // Only X, Y and the unit value are copied into the existing _leftPlaneMassVector
            // instance. Its vector type stays as set elsewhere.
            _leftPlaneMassVector.X = vecL.X;
            _leftPlaneMassVector.Y = vecL.Y;
            _leftPlaneMassVector.MassUnit.ModelUnitsValue = vecL.Magnitude;

            mLogger.Debug("LeftPlaneMassVector = {0}", _leftPlaneMassVector.ToStringPolarDegrees());
            MEAS.RPTS.MeasLogInfo.LPCMassMag = Balancer.ViewModel.ViewUnits.ToView(_leftPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.LPCMassMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
            // The plane angles go through the configured angle view unit. The unbalance and static
            // angles above are stored directly in degrees.
            MEAS.RPTS.MeasLogInfo.LPCMassAng = Balancer.ViewModel.ViewUnits.ToView(_leftPlaneMassVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.LPCMassAngSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);

            // The moment is the same direction as the correction mass, with the magnitude scaled
            // by the left plane's correction radius, taken here from planes.LeftPlane.
            _leftPlaneMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, _leftPlaneMassVector);
            // The magnitude is scaled only when it is non-zero. A zero vector has no direction, so
            // it is left as it is and its moment stays zero.
            if (_leftPlaneMomentVector.Magnitude != 0.0)
                _leftPlaneMomentVector.Magnitude *= planes.LeftPlane.CorrectionRadius;
            _leftPlaneMomentVector.MomentUnit.ModelUnitsValue = _leftPlaneMomentVector.Magnitude;
            mLogger.Debug("LeftPlaneMomentVector = {0}", _leftPlaneMomentVector.ToStringPolarDegrees());
            MEAS.RPTS.MeasLogInfo.LPMomentMag = Balancer.ViewModel.ViewUnits.ToView(_leftPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.LPMomentMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.LPMomentAng = Balancer.ViewModel.ViewUnits.ToView(_leftPlaneMomentVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.LPMomentAngSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);
            NotifyPropertyChanged(() => LeftPlaneMassVector);
            NotifyPropertyChanged(() => LeftPlaneMomentVector);
            logger.Debug(" CalculateLeftPlaneMassAndMomentVector Exiting");
        }

        public void CalculateRightPlaneMassAndMomentVector()
        {
            logger.Debug(" CalculateRightPlaneMassVector called");
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightPlaneMassVector Calculations disabled return.");
                    return;
                }
            }
            if (MEAS.RPTS.MeasLogInfo == null)
            {
                logger.Warn("Cannot calculate right unbalance; no measurement info.");
                return;
            }
            // Uses the same a, b and c definitions as the left plane calculation, so both planes
            // are solved from one geometry.
            double aDist = LeftPlaneOffsetFromLeftSensor;
            double cDist = RightPlaneOffsetFromRightSensor;
            double bDist = CurrentSensorSetSpacing - aDist - cDist;

            logger.Trace("aDist = {0}", aDist);
            logger.Trace("cDist = {0}", cDist);
            logger.Trace("bDist = {0}", bDist);

            mLogger.Trace("RightPlaneRadius = {0}", RightPlaneCorrectionRadius.ModelUnitsValue);
            MEAS.RPTS.MeasLogInfo.RPCRadius = Balancer.ViewModel.ViewUnits.ToView(RightPlaneCorrectionRadius.ModelUnitsValue, units.LengthViewUnit);
            MEAS.RPTS.MeasLogInfo.RPCRadiusSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.LengthViewUnit);
            // This mirrors the left plane case, taking moments about the left plane. With spacing
            // 1.0, a=0.1 and c=0.2 (so b=0.7), it is (0.1·ML − 0.9·MR)/(0.7·r), and after the sign
            // flip below it is (0.9·MR − 0.1·ML)/(0.7·r).
            UnitsVector2D vecR = (aDist * MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector - (bDist + cDist) * MEAS.MData.RightSensorOperatorCalibratedSIMomentVector) / (bDist * RightPlaneCorrectionRadius.ModelUnitsValue);
            vecR *= -1;
            _rightPlaneMassVector.X = vecR.X;
            _rightPlaneMassVector.Y = vecR.Y;
            _rightPlaneMassVector.MassUnit.ModelUnitsValue = vecR.Magnitude;

            mLogger.Debug("RightPlaneCorrectionMassVector = {0}", _rightPlaneMassVector.ToStringPolarDegrees());
            MEAS.RPTS.MeasLogInfo.RPCMassMag = Balancer.ViewModel.ViewUnits.ToView(_rightPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.RPCMassMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.RPCMassAng = Balancer.ViewModel.ViewUnits.ToView(_rightPlaneMassVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.RPCMassAngSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);

            _rightPlaneMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, _rightPlaneMassVector);
            // Same zero guard as the left plane. The scale factor comes from
            // planes.RightPlane.CorrectionRadius.
            if (_rightPlaneMomentVector.Magnitude != 0.0)
                _rightPlaneMomentVector.Magnitude *= planes.RightPlane.CorrectionRadius;
            _rightPlaneMomentVector.MomentUnit.ModelUnitsValue = _rightPlaneMomentVector.Magnitude;
            mLogger.Debug("RightPlaneMomentVector = {0}", _rightPlaneMomentVector.ToStringPolarDegrees());
            MEAS.RPTS.MeasLogInfo.RPMomentMag = Balancer.ViewModel.ViewUnits.ToView(_rightPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.RPMomentMagSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit);
            MEAS.RPTS.MeasLogInfo.RPMomentAng = Balancer.ViewModel.ViewUnits.ToView(_rightPlaneMomentVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.RPMomentAngSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);
            NotifyPropertyChanged(() => RightPlaneMassVector);
            NotifyPropertyChanged(() => RightPlaneMomentVector);
            logger.Debug(" CalculateRightPlaneMassAndMomentVector Exiting");
        }

        public void CalculateCoupledMassVectors()
        {
            mLogger.Debug("CalculateCoupledMassVectors called");
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateCoupledMassVectors Calculations disabled return.");
                    return;
                }
            }
            if (MEAS.RPTS.MeasLogInfo == null)
            {
                logger.Warn("Cannot calculate couple unbalance; no measurement info.");
                return;
            }
            double aDist;
            double cDist;
            // Here a and c split the sensor spacing around the rotor's centre of mass. When it is
            // centered they are each half the spacing. Otherwise a comes from
            // rotor.MassCenterOffsetFromLeft and c is the remainder.
            if (CMPositionType == CMPositions.Centered)
            {
                aDist = CurrentSensorSetSpacing / 2.0;
                cDist = aDist;
                logger.Trace("CM centered case");
                logger.Trace("aDist = {0}", aDist);
                logger.Trace("cDist = {0}", cDist);
            }
            else //CM offset is given
            {
                aDist = rotor.MassCenterOffsetFromLeft;
                cDist = CurrentSensorSetSpacing - aDist;
                logger.Trace("CM offset given");
                logger.Trace("aDist = {0}", aDist);
                logger.Trace("cDist = {0}", cDist);
            }

            // For the couple, b is the spacing between the two couple correction planes, not the
            // distance between the sensor-based planes used above.
            double bDist = CoupleSpacing.ModelUnitsValue;
            logger.Trace("zDist = {0}", bDist);
            logger.Trace("Couple Correction Radius = {0}", CoupleCorrectionRadius.ModelUnitsValue);

            MEAS.RPTS.MeasLogInfo.CoupleSpacing = bDist;
            MEAS.RPTS.MeasLogInfo.CoupleCorrectionRadius = Balancer.ViewModel.ViewUnits.ToView(CoupleCorrectionRadius.ModelUnitsValue, units.LengthViewUnit);

            // With spacing 1.0 and a centered mass (a = c = 0.5), couple spacing 0.4 and radius
            // 0.1, this gives (0.5·ML − 0.5·MR)/0.04 = 12.5·(ML − MR). Equal sensor moments
            // therefore give no couple mass.
            _leftCoupleMassVector = (aDist * MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector - cDist * MEAS.MData.RightSensorOperatorCalibratedSIMomentVector) / (bDist * CoupleCorrectionRadius.ModelUnitsValue);
            // The division result carries its value in MomentUnit. That value is copied into
            // MassUnit and the type is switched to Mass, so consumers read it as a mass.
            _leftCoupleMassVector.MassUnit.ModelUnitsValue = _leftCoupleMassVector.MomentUnit.ModelUnitsValue;
            _leftCoupleMassVector.UnitsType = UnitsVector2D.VectorType.Mass;
            // The right couple mass is a copy of the left one turned by π: equal magnitude,
            // opposite side.
            _rightCoupleMassVector = new UnitsVector2D(_leftCoupleMassVector);
            _rightCoupleMassVector.Angle = _rightCoupleMassVector.Angle + Math.PI;
            logger.Debug("Couple Mass = {0} {1}", Balancer.ViewModel.ViewUnits.ToView((_leftCoupleMassVector.MassUnit.ModelUnitsValue), units.MassViewUnit), Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit));
            logger.Debug("Left couple angle = {0}", Balancer.ViewModel.ViewUnits.ToView(_leftCoupleMassVector.Angle, units.AngleViewUnit));
            logger.Debug("Right couple angle = {0}", Balancer.ViewModel.ViewUnits.ToView(_rightCoupleMassVector.Angle, units.AngleViewUnit));
            MEAS.RPTS.MeasLogInfo.LeftCoupleMassMagnitude = Balancer.ViewModel.ViewUnits.ToView(_leftCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.LeftCoupleMassMagnitudeSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.LeftCoupleMassAngle = Balancer.ViewModel.ViewUnits.ToView(_leftCoupleMassVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.LeftCoupleMassAngleSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);

            MEAS.RPTS.MeasLogInfo.RightCoupleMassMagnitude = Balancer.ViewModel.ViewUnits.ToView(_rightCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.RightCoupleMassMagnitudeSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.MassViewUnit);
            MEAS.RPTS.MeasLogInfo.RightCoupleMassAngle = Balancer.ViewModel.ViewUnits.ToView(_rightCoupleMassVector.Angle, units.AngleViewUnit);
            MEAS.RPTS.MeasLogInfo.RightCoupleMassAngleSymbol = Balancer.ViewModel.ViewUnits.GetSymbol(units.AngleViewUnit);

            // No exit log is written here, unlike the other Calculate methods.
            NotifyPropertyChanged(() => LeftCoupleMassVector);
            NotifyPropertyChanged(() => RightCoupleMassVector);
        }

        #endregion

        #region PROBAL SECTORIZE METHODS
        /// <summary>
        /// The valid range is _minNumberOFSectors (3) up to _maxNumberOFSectors, both ends included.
        /// </summary>
        bool IsValidNumberOfSectors(int NS)
        {
            return ((_minNumberOFSectors <= NS) && (NS <= _maxNumberOFSectors));
        }


        /// <summary>
        /// The helper reads the vector's angle and magnitude, finds the sector that holds the
        /// angle, and returns two mass vectors lying on that sector's start and end edges. Their
        /// lengths come from the Sector object.
        /// </summary>
        Tuple<UnitsVector2D, UnitsVector2D> CalculateSectorizedMassVectors(UnitsVector2D vectorC, int sectorCount, bool addMass)
        {
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    // The public wrappers return quietly when calculations are disabled. If the
                    // flag has been set between a wrapper's check and this check, the helper
                    // throws InvalidOperationException instead.
                    throw new InvalidOperationException("CalculateLeftPlaneProBalSectorizedMassVectors Calculations disabled return.");
                }
            }
            double correctionVectorAngle = vectorC.Angle;
            // When adding mass, the placement is turned by π so the added mass sits opposite the
            // computed vector's direction.
            if (addMass) correctionVectorAngle = correctionVectorAngle + Math.PI;
            double correctionVectorMagnitude = vectorC.Magnitude;
            // For example, with 6 sectors each one spans π/3, about 1.047 rad. An angle of 2.0 rad
            // gives index (int)1.91 = 1, so the sector runs from about 1.047 to 2.094 rad.
            double sectorSpan = 2.0 * Math.PI / sectorCount;
            // The cast to int truncates toward zero, so the index counts whole spans from angle 0.
            int sectorIndexN = (int)(correctionVectorAngle / sectorSpan);
            double sectorStartAngle = sectorIndexN * sectorSpan;
            double sectorEndAngle = sectorStartAngle + sectorSpan;
            // The sector's start angle, end angle, correction angle and magnitude go to Sector,
            // which produces lengthA and lengthB for the two edge masses.
            Sector sec = new Sector(sectorStartAngle, sectorEndAngle, correctionVectorAngle, correctionVectorMagnitude);
            var VecA = new UnitsVector2D(UnitsVector2D.VectorType.Mass);
            // VecA is placed at the lower edge of the sector and VecB at the upper edge. Item1 and
            // Item2 of the tuple keep that order, as the N and N+1 results.
            VecA.SetPolarValue(sec.lengthA, sectorStartAngle);
            var VecB = new UnitsVector2D(UnitsVector2D.VectorType.Mass);
            VecB.SetPolarValue(sec.lengthB, sectorEndAngle);
            return new Tuple<UnitsVector2D, UnitsVector2D>(VecA, VecB);
        }

        public void CalculateLeftPlaneProBalSectorizedMassVectors()
        {
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftPlaneProBalSectorizedMassVectors Calculations disabled return.");
                    return;
                }
            }
            // Reads LeftPlaneMassVector, the value CalculateLeftPlaneMassAndMomentVector
            // publishes, so the plane calculation should run first. The sector count and the
            // add-mass choice come from this class and from MODEL.
            var v = CalculateSectorizedMassVectors(LeftPlaneMassVector, LeftPlaneProBalNumSectors, MODEL.LeftPlaneProBalAddMass);
            LeftPlaneProBalSectorizedMassVectorN = v.Item1;
            LeftPlaneProBalSectorizedMassVectorNPlus1 = v.Item2;
        }


        public void CalculateRightPlaneProBalSectorizedMassVectors()
        {
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateRightPlaneProBalSectorizedMassVectors Calculations disabled return.");
                    return;
                }
            }
            // Right plane counterpart of the left plane wrapper, using the right plane's sector
            // count and MODEL's add-mass flag.
            var v = CalculateSectorizedMassVectors(RightPlaneMassVector, RightPlaneProBalNumSectors, MODEL.RightPlaneProBalAddMass);
            RightPlaneProBalSectorizedMassVectorN = v.Item1;
            RightPlaneProBalSectorizedMassVectorNPlus1 = v.Item2;
        }

        public void CalculateStaticUnbalanceSectorizedMassVectors()
        {
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateStaticUnbalanceSectorizedMassVectors Calculations disabled return.");
                    return;
                }
            }
            // Sectorizes the static unbalance mass, so it depends on
            // CalculateStaticUnbalanceMassVector having run for the current measurement.
            var v = CalculateSectorizedMassVectors(StaticUnbalanceMassVector, StaticUnbalanceProBalNumSectors, MODEL.StaticUnbalanceProBalAddMass);
            StaticUnbalanceProBalSectorizedMassVectorN = v.Item1;
            StaticUnbalanceProBalSectorizedMassVectorNPlus1 = v.Item2;
        }

        public void CalculateLeftCoupleSectorizedMassVectors()
        {
            // coupled case
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateLeftCoupleSectorizedMassVectors Calculations disabled return.");
                    return;
                }
            }
            // Only the left couple mass is sectorized here, using the couple's own sector count
            // and MODEL.LeftCoupleAddMass.
            var v = CalculateSectorizedMassVectors(LeftCoupleMassVector, LeftCoupleProBalNumSectors, MODEL.LeftCoupleAddMass);
            LeftCoupleProBalSectorizedMassVectorN = v.Item1;
            LeftCoupleProBalSectorizedMassVectorNPlus1 = v.Item2;
        }
        #endregion
    }
}
