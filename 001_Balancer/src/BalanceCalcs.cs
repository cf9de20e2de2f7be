/*
 * Exposes rotor, plane and correction-hole values of the balancing calculation as properties that
 * raise change notifications for a bound view. Most setters write a model-unit number into the
 * shared `rotor` or `planes` objects and then notify. Getters either wrap that number in a
 * `Length`, convert it to view units, or return a cached field. The tolerance checks compare
 * measured and predicted moment magnitudes against stored tolerances, but only once `MEAS` reports
 * its data is ready. Assigning a plane's correction moment vector immediately recomputes that
 * plane's predicted residual, which in turn notifies its vector, magnitude and angle.
 */
using NLog;
using ZALTEMEX.Quantities;
using Balancer;
using System.Windows;
using Balancer.ViewModel;
using Utilities;
using Length = PhysicsUnits.Length;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Right-plane rotor thickness. It is stored only as a plain model-unit number on
        /// `planes.RightPlane`; the getter builds a new `Length` around it on every read.
        /// </summary>
        public Length RightPlaneRotorThickness
        {
            // The getter returns a fresh object each time, so editing the returned `Length` does
            // not change the stored thickness; assign the property instead.
            get { return new Length(planes.RightPlane.Thickness); }
            set
            {
                // Only `ModelUnitsValue` is kept, so whatever view unit the incoming `Length`
                // carried is dropped. There is no equality check, so every assignment raises a
                // notification.
                planes.RightPlane.Thickness = value.ModelUnitsValue;
                NotifyPropertyChanged(() => RightPlaneRotorThickness);
            }
        }

        /// <summary>
        /// Same pattern as the right-plane thickness, but backed by `planes.StaticUnbalance` for
        /// the single-plane static balance case.
        /// </summary>
        public Length StaticBalanceRotorThickness
        {
            get { return new Length(planes.StaticUnbalance.Thickness); }
            set
            {
                planes.StaticUnbalance.Thickness = value.ModelUnitsValue;
                NotifyPropertyChanged(() => StaticBalanceRotorThickness);
            }
        }

        ///////////////////////////// CORRECTION RADIUS PROPERTIES ////////////////////////////////////
        public Length LeftPlaneRotorCorrectionRadius
        {
            // Left-plane correction radius as a `Length` wrapper over the model-unit double on
            // `planes.LeftPlane`. It is also the radius that `LeftPlaneCorrectionRadius`
            // presumably supplies to the predicted-magnitude view conversion.
            get { return new Length(planes.LeftPlane.CorrectionRadius); }
            set { planes.LeftPlane.CorrectionRadius = value.ModelUnitsValue; NotifyPropertyChanged(() => LeftPlaneRotorCorrectionRadius); }
        }
        public Length RightPlaneRotorCorrectionRadius
        {
            // Correction radius of the right plane. Reading it creates a new `Length`; writing
            // stores only the model value and then notifies.
            get { return new Length(planes.RightPlane.CorrectionRadius); }
            set
            {
                planes.RightPlane.CorrectionRadius = value.ModelUnitsValue;
                NotifyPropertyChanged(() => RightPlaneRotorCorrectionRadius);
            }
        }
        /// <summary>
        /// Correction radius used by the static balance plane, stored on `planes.StaticUnbalance`.
        /// </summary>
        public Length StaticBalanceRotorCorrectionRadius
        {
            get { return new Length(planes.StaticUnbalance.CorrectionRadius); }
            set
            {
                planes.StaticUnbalance.CorrectionRadius = value.ModelUnitsValue;
                NotifyPropertyChanged(() => StaticBalanceRotorCorrectionRadius);
            }
        }
        ///////////////////////////// CORRECTION RADIUS PROPERTIES ////////////////////////////////////

        ///////////////////////////// COUPLE MASS PROPERTIES ////////////////////////////////////
        public UnitsVector2D LeftCoupleMassVector
        {
            // Returns the cached left couple mass vector itself, not a copy.
            get { return _leftCoupleMassVector; }
            private set 
            {
                // Both sides are converted to `Vector2D` before comparing. An assignment whose
                // `Vector2D` form compares equal to the current one is dropped with no
                // notification, which stops a bound view from pushing the same value back in a
                // loop.
                if ((Vector2D)value != (Vector2D)_leftCoupleMassVector)
                {
                    _leftCoupleMassVector = value;
                    NotifyPropertyChanged(() => LeftCoupleMassVector);
                } 
            }
        }
        public UnitsVector2D RightCoupleMassVector
        {
            get { return _rightCoupleMassVector; }
            private set 
            {
                // The same guard as on the left vector. Keep it: removing it lets a binding echo
                // the value back into this setter repeatedly.
                if ((Vector2D)value != (Vector2D)_rightCoupleMassVector) // prevents infinite recursive calls to set method
                {
                    _rightCoupleMassVector = value;
                    NotifyPropertyChanged(() => RightCoupleMassVector);
                } 
            }
        }
        ///////////////////////////// COUPLE MASS PROPERTIES ////////////////////////////////////

        ///////////////////////////// ROTOR MASS PROPERTIES ////////////////////////////////////
        public double RotorMassMagnitude
        {
            // Rotor mass as a bare double straight from `rotor.Mass`. The unit it is expressed in
            // is held separately in `RotorMassInputUnit`, and no conversion happens here.
            get { return rotor.Mass; }
            set { rotor.Mass = value; NotifyPropertyChanged(() => RotorMassMagnitude); }
        }
        public MassUnit RotorMassInputUnit
        {
            // View unit for the rotor mass. Changing it notifies only this property;
            // `RotorMassMagnitude` is neither converted nor re-notified.
            get { return rotor.MassViewUnit; }
            set { rotor.MassViewUnit = value; NotifyPropertyChanged(() => RotorMassInputUnit); }
        }
        public double RotorServiceMaxRPM
        {
            // Maximum service speed passed through to `rotor.MaximumRpm`, with no range check on
            // the value.
            get { return rotor.MaximumRpm; }
            set { rotor.MaximumRpm = value; NotifyPropertyChanged(() => RotorServiceMaxRPM); }
        }

        public RotorGrades RotorGrade
        {
            get { return rotor.Grade; }
            set
            {
                // `_ePerOmega` is updated before the grade is stored and notified, so anything
                // reacting to the `RotorGrade` change already sees the matching factor.
                CalculateEPerOmega(value);
                // The grade is stored even when `CalculateEPerOmega` hit its default branch. In
                // that case `rotor.Grade` and `_ePerOmega` can disagree.
                rotor.Grade = value; NotifyPropertyChanged(() => RotorGrade);
            }
        }

        /// <summary>
        /// Maps a balance grade to the `_ePerOmega` factor. Each entry is the grade number scaled
        /// by 1/1000; for example, `G6_3` gives 0.0063 and `G250` gives 0.25.
        /// </summary>
        private void CalculateEPerOmega(RotorGrades grade)
        {
            // Every enum member listed below sets `_ePerOmega` exactly once. A value outside the
            // list leaves the previous factor in place.
            switch (grade) // new table to support ISO Grade G values.
            {
                case RotorGrades.G0_4:    
                    _ePerOmega = 0.0004;
                    break;
                case RotorGrades.G1:
                    _ePerOmega = 0.001;
                    break;
                case RotorGrades.G2_5:
                    _ePerOmega = 0.0025;
                    break;
                case RotorGrades.G6_3:
                    _ePerOmega = 0.0063;
                    break;
                case RotorGrades.G16:
                    _ePerOmega = 0.016;
                    break;
                case RotorGrades.G40:
                    _ePerOmega = 0.04;
                    break;
                case RotorGrades.G100:
                    _ePerOmega = 0.1;
                    break;
                case RotorGrades.G250:
                    _ePerOmega = 0.25;
                    break;
                case RotorGrades.G630:
                    _ePerOmega = 0.63;
                    break;
                case RotorGrades.G1600:
                    _ePerOmega = 1.6;
                    break;
                case RotorGrades.G4000:
                    // `G4000` maps to 4, following the same 1/1000 scaling as the other entries
                    // (4000 / 1000).
                    _ePerOmega = 4;
                    break;
                // Only logs; nothing is thrown and `_ePerOmega` keeps whatever value it had before
                // this call.
                default:
                    logger.Fatal("invalid RotorGrades value.");
                    break;
            }
        }

        /// <summary>
        /// Selects how the mass-centre position is described, stored on `rotor.MassCenterType`.
        /// </summary>
        public CMPositions CMPositionType
        {
            get { return rotor.MassCenterType; }
            set
            {
                rotor.MassCenterType = value;
                NotifyPropertyChanged(() => CMPositionType);
            }
        }

        /// <summary>
        /// View-unit form of the mass-centre offset from the left tolerance plane. It reads and
        /// writes the same `rotor.MassCenterOffsetFromLeft` field as
        /// `CMOffsetFromLeftTolerancePlane`, converting through `units.LengthViewUnit`.
        /// </summary>
        public double CMOffsetFromLeftTolerancePlaneViewUnitsValue
        {
            // The stored value is in model units and is converted on every read. If
            // `units.LengthViewUnit` changes, this value changes even though the field does not.
            get { return ViewUnits.ToView(rotor.MassCenterOffsetFromLeft, units.LengthViewUnit); }
            set
            {
                // Converts from the current view unit into model units before storing, so a view
                // value and a model value always refer to the same physical offset.
                rotor.MassCenterOffsetFromLeft = ViewUnits.ToModel(value, units.LengthViewUnit);
                // The notification is raised for the model-unit twin and the slider position, not
                // under this property's own name.
                NotifyPropertyChanged(() => CMOffsetFromLeftTolerancePlane);
                NotifyPropertyChanged(() => CMScalePosition); // this updates the slider position on the CM offset slider, good to see it slide when changing offset position mode.
            }
        }

        /// <summary>
        /// Model-unit access to the same offset field, with no conversion.
        /// </summary>
        public double CMOffsetFromLeftTolerancePlane // this is really the massCenterOffsetFromLeft property in "Value" form
        {
            get { return rotor.MassCenterOffsetFromLeft; }
            set 
            {
                // Writing here also moves the CM slider, because `CMScalePosition` is re-notified
                // just below.
                rotor.MassCenterOffsetFromLeft = value;
                NotifyPropertyChanged(() => CMOffsetFromLeftTolerancePlane);
                NotifyPropertyChanged(() => CMScalePosition); 
            }
        }
        ///////////////////////////// ROTOR MASS PROPERTIES ////////////////////////////////////

        ///////////////////////////// UNBALANCE TOLERANCE PLANE PROPERTIES ////////////////////////////////////
        public double StaticUnbalanceTolerance
        {
            // Static unbalance tolerance in model units, backed by
            // `_permissibleResidualUnbalanceTolerance`. Setting it mutates that object's
            // `ModelUnitsValue` and raises no change notification.
            get { return _permissibleResidualUnbalanceTolerance.ModelUnitsValue; }
            set { _permissibleResidualUnbalanceTolerance.ModelUnitsValue = value; }
        }
        /// <summary>
        /// Tolerance for the left tolerance plane in model units, compared against the left
        /// sensor's measured and predicted moments.
        /// </summary>
        public double LeftTolerancePlaneUnbalanceTolerance
        {
            get { return _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue; }
            set { _leftTolerancePlaneUnbalanceTolerance.ModelUnitsValue = value; } 
        }
        /// <summary>
        /// Tolerance for the right tolerance plane in model units, compared against the right
        /// sensor's measured and predicted moments.
        /// </summary>
        public double RightTolerancePlaneUnbalanceTolerance
        {
            get { return _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue; }
            set { _rightTolerancePlaneUnbalanceTolerance.ModelUnitsValue = value; } 
        }
        //////////////////////// measured and predicted UB within static and dynamic tolerance planes /////////////////////////////////
        public bool StaticUnbalanceWithinTolerance
        {
            get 
            {
                // While `MEAS` says its data is not yet usable for calculations, every tolerance
                // check here reports false rather than judging unsettled values.
                if ( ! MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                // The comparison is inclusive and done in model units. A measured static moment
                // exactly equal to the tolerance counts as within it; for example, 5 <= 5 is true.
                return (_unbalanceMomentVector.MomentUnit.ModelUnitsValue <= StaticUnbalanceTolerance);
            }
        }
        public bool LeftSensorUnbalanceWithinTolerance
        {
            get 
            {
                if (!MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                // Uses the operator-calibrated SI moment vector of the left sensor from
                // `MEAS.MData`, compared with the left-plane tolerance.
                return (MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.MomentUnit.ModelUnitsValue <= LeftTolerancePlaneUnbalanceTolerance);
            }
        }
        public bool RightSensorUnbalanceWithinTolerance
        {
            get 
            {
                if (!MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                // Right-sensor counterpart, reading the right operator-calibrated SI moment vector
                // and comparing with the right-plane tolerance.
                return MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.MomentUnit.ModelUnitsValue <= RightTolerancePlaneUnbalanceTolerance;
            }
        }
        public bool LeftSensorPredictedUBWithinTolerance
        {
            get 
            {
                if (!MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                // Checks the predicted residual after correction, not the measured one. It
                // reflects whatever `CalculateLeftPlanePredictedUBMomentVector` last stored.
                return LeftPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue <= LeftTolerancePlaneUnbalanceTolerance;
            }
        }
        public bool RightSensorPredictedUBWithinTolerance
        {
            get 
            {
                if (!MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                return RightPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue <= RightTolerancePlaneUnbalanceTolerance;
            }
        }
        public bool StaticBalancePredictedUBWithinTolerance
        {
            get 
            {
                if (!MEAS.MeasurementDataOKForCalcs)
                    return false; // catch the condition at the start of the calibrated run when we have enough data points to produce good averages to use in calcs
                // Static-plane predicted residual against `StaticUnbalanceTolerance`. Like the
                // other flags here, it is evaluated on each read and never raises its own
                // notification.
                return StaticBalancePredictedUBMomentVector.MomentUnit.ModelUnitsValue <= StaticUnbalanceTolerance;
            }
        }
        ///////////////////////// PREDICTED UNBALANCE METHODS ////////////////////////////////
        private void CalculateLeftPlanePredictedUBMomentVector()
        {
            // Predicted residual equals the left plane's measured moment vector plus the
            // correction moment for the active hole pattern. The result is written through the
            // setter, which notifies the vector, its magnitude and its angle.
            switch (LeftPlaneCorrectionHolePattern)
            {
                case CorrectionHolePatterns.OneHolePattern:
                    // `|` evaluates both comparisons, but the result matches `||`. For the add-
                    // and subtract-mass modes the one-hole correction vector is used; any other
                    // mode takes the rotate-correction vector.
                    if (LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)
                        LeftPlanePredictedUBMomentVector = LeftPlaneMomentVector + LeftPlaneOneHoleCorrectionMomentVector;
                    else
                        LeftPlanePredictedUBMomentVector = LeftPlaneMomentVector + LeftPlaneUBRotateCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.TwoHolesPattern:
                    // The two-hole pattern contributes its own correction vector in place of the
                    // one-hole vector.
                    LeftPlanePredictedUBMomentVector = LeftPlaneMomentVector + LeftPlaneTwoHoleCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.AutoPattern:
                    LeftPlanePredictedUBMomentVector = LeftPlaneMomentVector + LeftPlaneAutoPatternCorrectionMomentVector;
                    break;
                // An unknown pattern is only logged. The previous predicted vector stays as it was
                // and nothing is notified.
                default:
                    logger.Error("ERROR: unknown hole pattern value in CalculateLeftPredictedUBMoment: {0}", LeftPlaneCorrectionHolePattern);
                    break;
            }
        }

        public UnitsVector2D LeftPlanePredictedUBMomentVector
        {
            get
            {
                return _leftPlanePredictedUBMomentVector;
            }
            private set
            {
                // The whole vector object is replaced; magnitude and angle are not stored
                // separately but derived from it on read.
                _leftPlanePredictedUBMomentVector = value; // Vector2D object that holds magnitude and angle properties;
                // Magnitude and angle are read-only views of this vector, so they must be
                // re-notified here or the view would keep showing stale values.
                NotifyPropertyChanged(() => LeftPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => LeftPlanePredictedUBMomentMagnitude);
                NotifyPropertyChanged(() => LeftPlanePredictedUBMomentAngle);
            }
        }

        public double LeftPlanePredictedUBMomentMagnitude
        {
            // Converts the model moment for display and passes the left correction radius, so the
            // displayed figure depends on that radius as well as the moment.
            get { return units.MomentToView(LeftPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue,LeftPlaneCorrectionRadius.ModelUnitsValue); } 
        }

        public double LeftPlanePredictedUBMomentAngle
        {
            // The angle is returned exactly as stored in the vector, without any unit conversion.
            get { return _leftPlanePredictedUBMomentVector.Angle; }
        }

        private void CalculateRightPlanePredictedUBMomentVector()
        {
            // Right-plane version of the same selection: measured right-plane moment plus the
            // correction vector chosen by pattern and correction mode.
            switch (RightPlaneCorrectionHolePattern)
            {
                case CorrectionHolePatterns.OneHolePattern:
                    if (RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)
                        RightPlanePredictedUBMomentVector = RightPlaneMomentVector + RightPlaneOneHoleCorrectionMomentVector;
                    else
                        RightPlanePredictedUBMomentVector = RightPlaneMomentVector + RightPlaneUBRotateCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.TwoHolesPattern:
                    RightPlanePredictedUBMomentVector = RightPlaneMomentVector + RightPlaneTwoHoleCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.AutoPattern:
                    RightPlanePredictedUBMomentVector = RightPlaneMomentVector + RightPlaneAutoPatternCorrectionMomentVector;
                    break;
                default:
                    logger.Error("ERROR: unknown hole pattern value in CalculateRightPredictedUBMoment: {0}", RightPlaneCorrectionHolePattern);
                    break;
            }
        }

        private void CalculateStaticBalancePredictedUBMomentVector()
        {
            // Static balance predicts from `UnbalanceMomentVector` rather than a per-plane moment,
            // again adding the correction for the selected pattern.
            switch (StaticBalanceCorrectionHolePattern)
            {
                case CorrectionHolePatterns.OneHolePattern:
                    // Add- and subtract-mass modes use the one-hole static correction vector;
                    // every other mode uses the rotate-correction vector.
                    if (StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)
                        StaticBalancePredictedUBMomentVector = UnbalanceMomentVector + StaticBalanceOneHoleCorrectionMomentVector;
                    else
                        StaticBalancePredictedUBMomentVector = UnbalanceMomentVector + StaticBalanceUBRotateCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.TwoHolesPattern:
                    StaticBalancePredictedUBMomentVector = UnbalanceMomentVector + StaticBalanceTwoHoleCorrectionMomentVector;
                    break;
                case CorrectionHolePatterns.AutoPattern:
                    StaticBalancePredictedUBMomentVector = UnbalanceMomentVector + StaticBalanceAutoPatternCorrectionMomentVector;
                    break;
                // Logs and leaves `StaticBalancePredictedUBMomentVector` untouched.
                default:
                    logger.Error("ERROR: unknown hole pattern value in CalculateRightPredictedUBMoment: {0}", StaticBalanceCorrectionHolePattern);
                    break;
            }
        }

        public UnitsVector2D RightPlanePredictedUBMomentVector
        {
            get { return _rightPlanePredictedUBMomentVector; }
            private set
            {
                _rightPlanePredictedUBMomentVector = value; 
                // Like the left setter, this raises three notifications because magnitude and
                // angle are derived from the stored vector.
                NotifyPropertyChanged(() => RightPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => RightPlanePredictedUBMomentMagnitude);
                NotifyPropertyChanged(() => RightPlanePredictedUBMomentAngle);
            }
        }

        public UnitsVector2D StaticBalancePredictedUBMomentVector
        {
            get { return _staticBalancePredictedUBMomentVector; }
            private set 
            {
                _staticBalancePredictedUBMomentVector = value;
                NotifyPropertyChanged(() => StaticBalancePredictedUBMomentVector);
                NotifyPropertyChanged(() => StaticBalancePredictedUBMomentMagnitude);
                NotifyPropertyChanged(() => StaticBalancePredictedUBMomentAngle);
            }
        }
        
        public double RightPlanePredictedUBMomentMagnitude
        {
            // Uses the right correction radius in the view conversion, mirroring the left-plane
            // magnitude.
            get { return units.MomentToView(RightPlanePredictedUBMomentVector.MomentUnit.ModelUnitsValue, RightPlaneCorrectionRadius.ModelUnitsValue); }
        }

        public double RightPlanePredictedUBMomentAngle
        {
            get { return _rightPlanePredictedUBMomentVector.Angle; }
        }

        public double StaticBalancePredictedUBMomentMagnitude
        {
            // Unlike the two plane magnitudes, this converts with `ViewUnits.ToView` and
            // `units.MomentViewUnit`, without passing a correction radius.
            get { return ViewUnits.ToView(_staticBalancePredictedUBMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit); }
        }

        public double StaticBalancePredictedUBMomentAngle
        {
            // Returns the stored static predicted vector's angle as is.
            get { return _staticBalancePredictedUBMomentVector.Angle; }
        }

        /////////////////////////////////// THE FOLLOWING CODE IS FOR 1 HOLE PATTERN CALCS //////////////////////////
        public UnitsVector2D LeftPlaneOneHoleCorrectionMomentVector
        {
            // One-hole correction moment for the left plane. Its setter is what triggers
            // recomputation of the left predicted residual.
            get { return _leftPlaneOneHoleCorrectionMomentVector; }
            private set
            {
                // The field must be stored before the recalculation below, because
                // `CalculateLeftPlanePredictedUBMomentVector` reads this property when the
                // one-hole add/sub branch is active.
                _leftPlaneOneHoleCorrectionMomentVector = value;
                NotifyPropertyChanged(() => LeftPlaneOneHoleCorrectionMomentVector);
                // Recomputed unconditionally, even when the active pattern is not one-hole; in
                // that case the new predicted value simply ignores this vector.
                CalculateLeftPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Angle output for the single correction hole. It is assigned and notified with no
        /// equality check.
        /// </summary>
        public double LeftPlaneOneHoleHoleOneAngleOutput
        {
            get { return _leftPlaneOneHoleHoleOneAngleOutput; }
            private set { _leftPlaneOneHoleHoleOneAngleOutput = value; NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAngleOutput); }
        }

        public Length LeftPlaneOneHoleHoleOneDepth
        {
            get { return _leftPlaneOneHoleHoleOneDepth; }
            private set 
            {
                // Stores the result of `value.Clone()` rather than the caller's instance. The
                // getter, however, hands out the stored instance itself.
                _leftPlaneOneHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneDepth);
            }
        }
        public Length LeftPlaneOneHoleHoleOneAxialHoleRotorRadius // this is the hole 1 radial distance from the Axe surface to the rotor surface at the axial position of the hole
        {
            get { return _leftPlaneOneHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _leftPlaneOneHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
            }
        }

        public UnitsVector2D RightPlaneOneHoleCorrectionMomentVector
        {
            get { return _rightPlaneOneHoleCorrectionMomentVector; }
            private set
            {
                _rightPlaneOneHoleCorrectionMomentVector = value;
                NotifyPropertyChanged(() => RightPlaneOneHoleCorrectionMomentVector);
                // Storing the right one-hole correction moment refreshes the right predicted
                // residual and its three notifications.
                CalculateRightPlanePredictedUBMomentVector();
            }
        }

        public UnitsVector2D StaticBalanceOneHoleCorrectionMomentVector
        {
            get { return _staticBalanceOneHoleCorrectionMomentVector; }
            private set
            {
                _staticBalanceOneHoleCorrectionMomentVector = value;
                NotifyPropertyChanged(() => StaticBalanceOneHoleCorrectionMomentVector);
                // Storing the static one-hole correction refreshes the static predicted residual,
                // which `StaticBalancePredictedUBWithinTolerance` then reads.
                CalculateStaticBalancePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Right-plane hole angle output; it notifies on every assignment, including one that
        /// repeats the current value.
        /// </summary>
        public double RightPlaneOneHoleHoleOneAngleOutput
        {
            get { return _rightPlaneOneHoleHoleOneAngleOutput; }
            private set { _rightPlaneOneHoleHoleOneAngleOutput = value; NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAngleOutput); }
        }

        public double StaticBalanceOneHoleHoleOneAngleOutput
        {
            get { return _staticBalanceOneHoleHoleOneAngleOutput; }
            private set { _staticBalanceOneHoleHoleOneAngleOutput = value; NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAngleOutput); }
        }

        /// <summary>
        /// Like the left depth, this keeps the cloned value instead of the caller's object.
        /// </summary>
        public Length RightPlaneOneHoleHoleOneDepth
        {
            get { return _rightPlaneOneHoleHoleOneDepth; }
            private set
            {
                _rightPlaneOneHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneDepth);
            }
        }
        public Length RightPlaneOneHoleHoleOneAxialHoleRotorRadius // this is the hole 1 radial distance from the Axe surface to the rotor surface at the axial position of the hole
        {
            get { return _rightPlaneOneHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _rightPlaneOneHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAxialHoleRotorRadius);
            }
        }
        public Length StaticBalanceOneHoleHoleOneDepth
        {
            get { return _staticBalanceOneHoleHoleOneDepth; }
            private set
            {
                _staticBalanceOneHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneDepth);
            }
        }
        public Length StaticBalanceOneHoleHoleOneAxialHoleRotorRadius // this is the hole 1 radial distance from the Axe surface to the rotor surface at the axial position of the hole
        {
            get { return _staticBalanceOneHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _staticBalanceOneHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
            }
        }
        /// <summary>
        /// Slug geometry of the single left-plane hole is split into a cylindrical length and a
        /// cone length, each held as a cloned `Length`.
        /// </summary>
        public Length LeftPlaneOneHoleHoleOneSlugCylinderLen
        {
            get { return _leftPlaneOneHoleHoleOneSlugCylinderLength; }
            private set
            {
                _leftPlaneOneHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone part of the left one-hole slug, kept separately from the cylinder part.
        /// </summary>
        public Length LeftPlaneOneHoleHoleOneSlugConeLen
        {
            get { return _leftPlaneOneHoleHoleOneSlugConeLength; }
            private set
            {
                _leftPlaneOneHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugConeLen);
            }
        }
        public Length RightPlaneOneHoleHoleOneSlugCylinderLen
        {
            get { return _rightPlaneOneHoleHoleOneSlugCylinderLength; }
            private set
            {
                _rightPlaneOneHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugCylinderLen);
            }
        }

        public Length RightPlaneOneHoleHoleOneSlugConeLen
        {
            get { return _rightPlaneOneHoleHoleOneSlugConeLength; }
            private set
            {
                _rightPlaneOneHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugConeLen);
            }
        }
        /// <summary>
        /// Static-plane counterparts of the slug cylinder and cone lengths follow the same
        /// clone-then-notify setter.
        /// </summary>
        public Length StaticBalanceOneHoleHoleOneSlugCylinderLen
        {
            get { return _staticBalanceOneHoleHoleOneSlugCylinderLength; }
            private set
            {
                _staticBalanceOneHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugCylinderLen);
            }
        }

        public Length StaticBalanceOneHoleHoleOneSlugConeLen
        {
            get { return _staticBalanceOneHoleHoleOneSlugConeLength; }
            private set
            {
                _staticBalanceOneHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugConeLen);
            }
        }

        /////////////////////////////////// THE FOLLOWING CODE IS FOR 2 HOLE PATTERN CALCS //////////////////////////

        public Length LeftPlaneTwoHoleHoleOneSlugCylinderLen
        {
            // The two-hole pattern keeps separate slug lengths per hole. The "HoleOne" members
            // here are independent of the one-hole pattern's fields with similar names.
            get { return _leftPlaneTwoHoleHoleOneSlugCylinderLength; }
            private set
            {
                _leftPlaneTwoHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugCylinderLen);
            }
        }

        public Length LeftPlaneTwoHoleHoleOneSlugConeLen
        {
            get { return _leftPlaneTwoHoleHoleOneSlugConeLength; }
            private set
            {
                _leftPlaneTwoHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugConeLen);
            }
        }

        public Length RightPlaneTwoHoleHoleOneSlugCylinderLen
        {
            get { return _rightPlaneTwoHoleHoleOneSlugCylinderLength; }
            private set
            {
                _rightPlaneTwoHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugCylinderLen);
            }
        }

        public Length RightPlaneTwoHoleHoleOneSlugConeLen
        {
            get { return _rightPlaneTwoHoleHoleOneSlugConeLength; }
            private set
            {
                _rightPlaneTwoHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugConeLen);
            }
        }

        public Length StaticBalanceTwoHoleHoleOneSlugCylinderLen
        {
            get { return _staticBalanceTwoHoleHoleOneSlugCylinderLength; }
            private set
            {
                _staticBalanceTwoHoleHoleOneSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugCylinderLen);
            }
        }

        public Length StaticBalanceTwoHoleHoleOneSlugConeLen
        {
            get { return _staticBalanceTwoHoleHoleOneSlugConeLength; }
            private set
            {
                _staticBalanceTwoHoleHoleOneSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugConeLen);
            }
        }

        /// <summary>
        /// Second hole of the left two-hole pattern, stored in its own field apart from hole one.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleTwoSlugCylinderLen
        {
            get { return _leftPlaneTwoHoleHoleTwoSlugCylinderLength; }
            private set
            {
                // Cloned before storing, like every other `Length` setter here, and notified on
                // each assignment.
                _leftPlaneTwoHoleHoleTwoSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugCylinderLen);
            }
        }
    }
}
