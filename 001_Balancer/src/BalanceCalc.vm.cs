/*
 * Resets a balancing calculation to a blank starting state and binds it to a view model. The one
 * method first stores the view model, then assigns a new zero-valued mass or moment vector to each
 * vector field it lists. Between MEAS.DisableCalculations and MEAS.EnableCalculations it sets
 * tolerances, rotors, correction radii, spacing and hole and slug dimensions to class defaults or
 * to zero. After most of these steps it raises a property-changed notification so bound views
 * re-read the value. The work splits into three groups: vectors created before the disable call,
 * scalar resets inside the bracket, and the enable call as the final step.
 */
using PhysicsUnits;
using Balancer.Legacy;
using System.Linq.Expressions;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {

        /// <summary>
        /// The caller passes the view model to bind to. The method returns nothing; all of its work
        /// is assigning fields and raising notifications on this instance.
        /// </summary>
        public void CreateUnitsVectorsAndSubscribeToViewUnitChanges(LegacyViewModel ViewModel)
        {
            // The view model is stored before anything else. Nothing here checks it for null, so a
            // null argument is simply stored.
            VM = ViewModel;

            
            // Each vector is built from a kind, mass or moment, and two numeric arguments that are
            // both zero. Each assignment puts a new object in the field, so code that kept a
            // reference to an earlier vector object still holds that old object.
            _leftPlaneMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightPlaneMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _staticUnbalanceMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            // The moment vectors start here: the measured unbalance moment, then one moment per
            // balancing target. The three targets are the left plane, the right plane and the
            // static balance.
            _unbalanceMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _leftPlaneMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);

            // The predicted unbalance moments follow the same left, right, static pattern as the
            // vectors above.
            _leftPlanePredictedUBMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlanePredictedUBMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalancePredictedUBMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);

            // The correction moments are grouped by correction method, one vector per target for
            // each method. The one-hole method comes first, then the UB-rotate method.
            _leftPlaneOneHoleCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneOneHoleCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceOneHoleCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);

            _leftPlaneUBRotateCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneUBRotateCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceUBRotateCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);

            // The two-hole method gets two vectors per target, one for hole one and one for hole
            // two. The auto-pattern method gets one vector per target. This gives nine vectors in
            // the block: three targets times three vectors.
            _leftPlaneTwoHoleHoleOneCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _leftPlaneTwoHoleHoleTwoCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _leftPlaneAutoPatternCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneTwoHoleHoleOneCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneTwoHoleHoleTwoCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _rightPlaneAutoPatternCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceTwoHoleHoleOneCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceTwoHoleHoleTwoCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);
            _staticBalanceAutoPatternCorrectionMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 0);


            // The left and right couple mass vectors are created here and then have their mass
            // zeroed again further down inside the calculation bracket.
            _leftCoupleMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightCoupleMassVector = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);

            // The sectorized mass vectors come in two sets, N and NPlus1. Each set holds five
            // vectors: left plane, right plane, static, left couple and right couple. Both sets
            // start at zero.
            _leftPlaneProBalSectorizedMassVectorN = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightPlaneProBalSectorizedMassVectorN = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _staticUnBalanceProBalSectorizedMassVectorN = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);

            _leftCoupleProBalSectorizedMassVectorN = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightCoupleProBalSectorizedMassVectorN = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);

            _leftPlaneProBalSectorizedMassVectorNPlus1 = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightPlaneProBalSectorizedMassVectorNPlus1 = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _staticUnbalanceProBalSectorizedMassVectorNPlus1 = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);

            _leftCoupleProBalSectorizedMassVectorNPlus1 = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);
            _rightCoupleProBalSectorizedMassVectorNPlus1 = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 0, 0);

            // This call is made only after every vector field above exists. It brackets all the
            // scalar resets that follow, and its pairing call comes last. Any new reset added to
            // this method belongs between the two calls to fall inside the same bracket.
            MEAS.DisableCalculations();

            // The minimum separation gets its class default. Unlike most resets below, no
            // property-changed notification is raised for it here.
            _minSeparation.ModelUnitsValue = _minSeparationDefault;

            // This writes zero into the mass unit nested inside the new vector, not into the
            // vector field itself. The notification names the whole vector property, so bindings
            // re-read the vector and its parts.
            _leftCoupleMassVector.MassUnit.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftCoupleMassVector);

            _rightCoupleMassVector.MassUnit.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightCoupleMassVector);

            // The static correction radius, couple correction radius and couple spacing are set to
            // class default fields, not to zero. Each one is notified under its public property
            // name.
            _staticUnbalanceCorrectionRadius.ModelUnitsValue = _staticBalanceCorrectionRadiusDefaultValue;
            NotifyPropertyChanged(() => StaticUnbalanceCorrectionRadius);

            _coupleCorrectionRadius.ModelUnitsValue = _coupleCorrectionRadiusDefaultValue;
            NotifyPropertyChanged(() => CoupleCorrectionRadius);

            _coupleSpacing.ModelUnitsValue = _coupleSpacingDefaultValue;
            NotifyPropertyChanged(() => CoupleSpacing);

            // The tolerances are replaced with new Moment objects instead of having their model
            // value set. This field is notified under the StaticUnbalanceTolerance property, whose
            // name differs from the field's.
            _permissibleResidualUnbalanceTolerance = new Moment();
            NotifyPropertyChanged(() => StaticUnbalanceTolerance);

            _leftTolerancePlaneUnbalanceTolerance = new Moment();
            NotifyPropertyChanged(() => LeftTolerancePlaneUnbalanceTolerance);

            _rightTolerancePlaneUnbalanceTolerance = new Moment();
            NotifyPropertyChanged(() => RightTolerancePlaneUnbalanceTolerance);

            // Each rotor is built for one member of the planes set: left plane, right plane or
            // static unbalance. This ties each of the three rotor objects to one balancing target.
            _leftPlaneRotor = new Legacy.Rotor(planes.LeftPlane);
            _rightPlaneRotor = new Legacy.Rotor(planes.RightPlane);
            _staticBalanceRotor = new Legacy.Rotor(planes.StaticUnbalance);

            // The density is assigned before the notification so that a bound view re-reading the
            // rotor sees steel and not whatever the Rotor constructor set.
            _leftPlaneRotor.Density = Model.MaterialSIDensities.Steel; // steel
            NotifyPropertyChanged(() => LeftPlaneRotor);

            _rightPlaneRotor.Density = Model.MaterialSIDensities.Steel; // steel
            NotifyPropertyChanged(() => RightPlaneRotor);

            _staticBalanceRotor.Density = Model.MaterialSIDensities.Steel; // steel
            NotifyPropertyChanged(() => StaticBalanceRotor);


            // The auto-pattern hole depth and axial hole rotor radius are zeroed for each of the
            // three targets. Each write is followed by a notification on the matching property.
            _leftPlaneAutoPatternHoleDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneAutoPatternHoleDepth);

            _rightPlaneAutoPatternHoleDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneAutoPatternHoleDepth);

            _staticBalanceAutoPatternHoleDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceAutoPatternHoleDepth);


            _leftPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneAutoPatternAxialHoleRotorRadius);

            _rightPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneAutoPatternAxialHoleRotorRadius);

            _staticBalanceAutoPatternAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceAutoPatternAxialHoleRotorRadius);


            // The one-hole hole-one depth and axial radius are zeroed per target. For each target
            // the depth comes first and the radius second, each with its own notification.
            _leftPlaneOneHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneDepth);

            _leftPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);

            _rightPlaneOneHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneDepth);

            _rightPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAxialHoleRotorRadius);

            _staticBalanceOneHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneDepth);

            _staticBalanceOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);


            // The slug dimensions are stored in fields ending in Length but notified through
            // properties ending in Len. A new slug field must be notified under its Len property
            // name for its binding to refresh.
            _leftPlaneOneHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugCylinderLen);
            _leftPlaneOneHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugConeLen);

            _rightPlaneOneHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugCylinderLen);
            _rightPlaneOneHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugConeLen);

            _staticBalanceOneHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugCylinderLen);
            _staticBalanceOneHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;     
            NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugConeLen);


            // For the two-hole method, hole one and hole two each get their own slug cylinder and
            // cone lengths on every target. That makes four slug values per target and twelve in
            // this block.
            _leftPlaneTwoHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugCylinderLen);
            _leftPlaneTwoHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugConeLen);

            _rightPlaneTwoHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugCylinderLen);
            _rightPlaneTwoHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugConeLen);

            _staticBalanceTwoHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugCylinderLen);
            _staticBalanceTwoHoleHoleOneSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugConeLen);

            _leftPlaneTwoHoleHoleTwoSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugCylinderLen);
            _leftPlaneTwoHoleHoleTwoSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugConeLen);

            _rightPlaneTwoHoleHoleTwoSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugCylinderLen);
            _rightPlaneTwoHoleHoleTwoSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugConeLen);

            _staticBalanceTwoHoleHoleTwoSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugCylinderLen);
            _staticBalanceTwoHoleHoleTwoSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugConeLen);


            _leftPlaneTwoHoleHoleOneSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugCylinderLen);

            // The auto-pattern slug cylinder and cone lengths are zeroed for the left plane, right
            // plane and static target, each with its notification.
            _leftPlaneAutoPatternSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugCylinderLen);
            _leftPlaneAutoPatternSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugConeLen);

            _rightPlaneAutoPatternSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneAutoPatternSlugCylinderLen);
            _rightPlaneAutoPatternSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneAutoPatternSlugConeLen);

            _staticBalanceAutoPatternSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugCylinderLen);
            _staticBalanceAutoPatternSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugConeLen);


            // The two-hole depth and axial hole rotor radius are zeroed for hole one and then hole
            // two, for the left plane first, then the right plane and the static target.
            _leftPlaneTwoHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneDepth);

            _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
            
            _leftPlaneTwoHoleHoleTwoDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoDepth);

            _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);

            _rightPlaneTwoHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneDepth);

            _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
            
            _rightPlaneTwoHoleHoleTwoDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoDepth);

            _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);

            _staticBalanceTwoHoleHoleOneDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneDepth);

            _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);

            _staticBalanceTwoHoleHoleTwoDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoDepth);

            _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);



            // The UB-rotate fields carry no hole number in their names, but the properties
            // notified for them are named HoleOne. Each field pairs with the matching HoleOne
            // property.
            _leftPlaneUBRotateSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugCylinderLen);
            _leftPlaneUBRotateSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugConeLen);

            _rightPlaneUBRotateSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugCylinderLen);
            _rightPlaneUBRotateSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugConeLen);

            _staticBalanceUBRotateSlugCylinderLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugCylinderLen);
            _staticBalanceUBRotateSlugConeLength.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugConeLen);


            // The UB-rotate depth and axial radius are zeroed per target in the same left, right,
            // static order used throughout, with one notification per write.
            _leftPlaneUBRotateDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneDepth);

            _leftPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneAxialHoleRotorRadius);


            _rightPlaneUBRotateDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneDepth);

            _rightPlaneUBRotateAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneAxialHoleRotorRadius);


            _staticBalanceUBRotateDepth.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneDepth);

            _staticBalanceUBRotateAxialHoleRotorRadius.ModelUnitsValue = 0.0;
            NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneAxialHoleRotorRadius);



            // This is the last step and closes the bracket opened by the disable call. Every reset
            // and notification above has already run by the time calculations are enabled again.
            MEAS.EnableCalculations();
        }

    }
}
