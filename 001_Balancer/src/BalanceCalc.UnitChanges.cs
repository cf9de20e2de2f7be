/*
 * Keeps the balance calculator's displayed values in step with the view-unit choices held in the
 * units view model. units_PropertyChanged matches the changed property name against
 * LengthViewUnit, MassViewUnit and ForceViewUnit. For a length or mass change it re-raises
 * PropertyChanged for each property whose displayed value depends on that unit, so bound views
 * read it again in the new unit. Each of those two bursts sits between MEAS.DisableCalculations
 * and MEAS.EnableCalculations, while a force change is only logged. The plane and sensor handlers
 * have empty bodies, so their events change nothing here.
 */
using System.Linq;
using Balancer.Legacy;
using System.Xml.Serialization;
using System.ComponentModel;
using Balancer.ViewModel;
using Balancer;

namespace Balancer
{
    /// <summary>
    /// Number crunching for the balance calculations.
    /// </summary>
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        #region Unit Change Notification from ViewModel.Units (The ViewModel is where the legacy Unit choices are stored and computed from the Quantities choices)
        /// <summary>
        /// Notification method for unit change from ViewModel.Units (The ViewModel is where the legacy Unit choices are stored and computed from the Quantities choices)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void units_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name comes from the lambda rather than a string literal, so renaming
            // LengthViewUnit keeps this comparison in sync. The three checks are separate ifs, not
            // else-ifs, but the three names differ, so one event runs at most one branch. For
            // example, PropertyName "MassViewUnit" skips this block and enters the second. A null
            // or empty PropertyName equals none of the names, so it re-raises nothing.
            if (e.PropertyName == GetPropertyNameFromExpression(() => units.LengthViewUnit)) {
                logger.Debug("BalanceCalc received LengthViewUnit event");
                // Every notification in this branch is raised between this call and the
                // EnableCalculations call at the end. No try/finally guards the pair, so any
                // return or throw added between them would leave EnableCalculations uncalled.
                MEAS.DisableCalculations();

                // Tolerances and unbalance moments come first. Their displayed values carry a
                // length factor, and the mass branch raises the same group.
                NotifyPropertyChanged(() => StaticUnbalanceTolerance);
                NotifyPropertyChanged(() => LeftTolerancePlaneUnbalanceTolerance);
                NotifyPropertyChanged(() => RightTolerancePlaneUnbalanceTolerance);
                NotifyPropertyChanged(() => CMOffsetFromLeftTolerancePlane);
                NotifyPropertyChanged(() => UnbalanceMomentVector);
                NotifyPropertyChanged(() => StaticUnbalanceCorrectionRadius);
                NotifyPropertyChanged(() => LeftPlaneMomentVector);
                NotifyPropertyChanged(() => RightPlaneMomentVector);
                NotifyPropertyChanged(() => UnbalanceMomentVector);
                NotifyPropertyChanged(() => LeftPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => RightPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => StaticBalancePredictedUBMomentVector);
                
                // The correction moment groups follow the same pattern throughout: one-hole,
                // two-hole per hole, auto pattern and unbalance-rotate. Each is given for the left
                // plane, the right plane and static balance. A new correction method that shows a
                // moment has to be added here and to the same list in the mass branch.
                NotifyPropertyChanged(() => LeftPlaneOneHoleCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneOneHoleCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceOneHoleCorrectionMomentVector);

                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoCorrectionMomentVector);

                NotifyPropertyChanged(() => LeftPlaneAutoPatternCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneAutoPatternCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternCorrectionMomentVector);

                NotifyPropertyChanged(() => LeftPlaneUBRotateCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneUBRotateCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceUBRotateCorrectionMomentVector);

                // These plane geometry values are pure lengths (radii, diameters, spacing and
                // sensor offsets). They are raised only in this branch, so a mass change leaves
                // them untouched.
                NotifyPropertyChanged(() => CoupleCorrectionRadius);
                NotifyPropertyChanged(() => CoupleSpacing);
                NotifyPropertyChanged(() => LeftPlaneOffsetFromLeftSensor);
                NotifyPropertyChanged(() => RightPlaneOffsetFromRightSensor);
                NotifyPropertyChanged(() => LeftPlaneCorrectionRadius);
                NotifyPropertyChanged(() => LeftPlaneScaledCorrectionRadius);
                NotifyPropertyChanged(() => LeftPlaneScaledCorrectionDiameter);
                NotifyPropertyChanged(() => RightPlaneCorrectionRadius);
                NotifyPropertyChanged(() => RightPlaneScaledCorrectionRadius);
                NotifyPropertyChanged(() => RightPlaneScaledCorrectionDiameter);

                // Rotor dimensions for all three cases. A new rotor length property must be listed
                // here, or its bound view keeps showing the value in the old unit.
                NotifyPropertyChanged(() => LeftPlaneRotorPhysicalRadius);
                NotifyPropertyChanged(() => RightPlaneRotorPhysicalRadius);
                NotifyPropertyChanged(() => StaticBalanceRotorPhysicalRadius);
                NotifyPropertyChanged(() => LeftPlaneRotorThickness);
                NotifyPropertyChanged(() => RightPlaneRotorThickness);
                NotifyPropertyChanged(() => StaticBalanceRotorThickness);
                NotifyPropertyChanged(() => LeftPlaneRotorCorrectionRadius);
                NotifyPropertyChanged(() => RightPlaneRotorCorrectionRadius);
                NotifyPropertyChanged(() => StaticBalanceRotorCorrectionRadius);

                // Rotor drill auto
                NotifyPropertyChanged(() => LeftPlaneAutoPatternHoleDepth);
                NotifyPropertyChanged(() => RightPlaneAutoPatternHoleDepth);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternHoleDepth);
                // Axial hole radii are the radial position of the hole on the rotor, a length like
                // the depths above.
                NotifyPropertyChanged(() => LeftPlaneAutoPatternAxialHoleRotorRadius);
                NotifyPropertyChanged(() => RightPlaneAutoPatternAxialHoleRotorRadius);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternAxialHoleRotorRadius);

                // Rotor drill single
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneDepth);
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneDepth);
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneDepth);
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
                // Slug cylinder and cone lengths for the single-hole case. Each pair describes one
                // hole's plug and belongs to the same plane as the depth listed just above it.
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => LeftPlaneOneHoleHoleOneSlugConeLen);
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => RightPlaneOneHoleHoleOneSlugConeLen);
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneSlugConeLen);

                // Rotor drill double
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugConeLen);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneSlugConeLen);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneSlugConeLen);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugCylinderLen);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugConeLen);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugCylinderLen);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugConeLen);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugCylinderLen);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugConeLen);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneSlugCylinderLen);

                // Rotor auto
                NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugCylinderLen);
                NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugConeLen);
                NotifyPropertyChanged(() => RightPlaneAutoPatternSlugCylinderLen);
                NotifyPropertyChanged(() => RightPlaneAutoPatternSlugConeLen);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugCylinderLen);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugConeLen);

                // Rotor drill double
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneDepth);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoDepth);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneDepth);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoDepth);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneDepth);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoDepth);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);

                // Unbalance-rotate hole dimensions follow the same slug, depth and radius split as
                // the other drill methods.
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugConeLen);
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugConeLen);
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugCylinderLen);
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugConeLen);

                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneDepth);
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneDepth);
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneAxialHoleRotorRadius);
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneDepth);
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneAxialHoleRotorRadius);
                // The desired-result magnitudes are raised in both the length and the mass branch,
                // so either unit change refreshes them.
                NotifyPropertyChanged(() => LeftUBRotateDesiredResultInputMagnitude);
                NotifyPropertyChanged(() => RightUBRotateDesiredResultInputMagnitude);
                NotifyPropertyChanged(() => StaticBalanceUBRotateDesiredResultInputMagnitude);
                // This closes the bracket opened at the start of the branch, and is reached only
                // after the last notification.
                MEAS.EnableCalculations();
            }

            // Mass change. This list overlaps the length list only for tolerances, moments and
            // desired-result magnitudes. Pure length properties such as radii and slug lengths are
            // not raised.
            if (e.PropertyName == GetPropertyNameFromExpression(() => units.MassViewUnit)) {
                logger.Debug("BalanceCalc received MassViewUnit event");
                // The same bracketing as the length branch: every notification below is raised
                // between this call and EnableCalculations.
                MEAS.DisableCalculations();
                // mass units change, change moments to match
                NotifyPropertyChanged(() => LeftUBRotateDesiredResultInputMagnitude);
                NotifyPropertyChanged(() => RightUBRotateDesiredResultInputMagnitude);
                NotifyPropertyChanged(() => StaticBalanceUBRotateDesiredResultInputMagnitude);
                // Rotor mass is raised only for a mass change, since it holds no length factor.
                NotifyPropertyChanged(() => RotorMassMagnitude);
                NotifyPropertyChanged(() => StaticUnbalanceTolerance);
                NotifyPropertyChanged(() => LeftTolerancePlaneUnbalanceTolerance);
                NotifyPropertyChanged(() => RightTolerancePlaneUnbalanceTolerance);

                NotifyPropertyChanged(() => UnbalanceMomentVector);
                // The unbalance and couple mass vectors are raised only here, because they depend
                // on the mass unit alone.
                NotifyPropertyChanged(() => StaticUnbalanceMassVector);
                NotifyPropertyChanged(() => LeftPlaneMassVector);
                NotifyPropertyChanged(() => RightPlaneMassVector);
                NotifyPropertyChanged(() => LeftCoupleMassVector);
                NotifyPropertyChanged(() => RightCoupleMassVector);
                NotifyPropertyChanged(() => LeftPlaneMomentVector);
                NotifyPropertyChanged(() => RightPlaneMomentVector);
                NotifyPropertyChanged(() => UnbalanceMomentVector);
                // Predicted unbalance moments for the three cases match the entries in the length
                // branch.
                NotifyPropertyChanged(() => LeftPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => RightPlanePredictedUBMomentVector);
                NotifyPropertyChanged(() => StaticBalancePredictedUBMomentVector);
                
                // These correction moment lists mirror the length branch.
                NotifyPropertyChanged(() => LeftPlaneOneHoleCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneOneHoleCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceOneHoleCorrectionMomentVector);

                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoCorrectionMomentVector);

                NotifyPropertyChanged(() => LeftPlaneAutoPatternCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneAutoPatternCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternCorrectionMomentVector);

                // The unbalance-rotate correction moments close the list, the same as their place
                // in the length branch.
                NotifyPropertyChanged(() => LeftPlaneUBRotateCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneUBRotateCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceUBRotateCorrectionMomentVector);

                // This reopens calculations after the mass burst. A new mass-dependent property
                // must be notified above this line to fall inside the bracket.
                MEAS.EnableCalculations();
            }
            // A force unit change writes only a debug log line. It raises no properties and makes
            // no MEAS calls, so force-dependent displays, if any, are not refreshed by this
            // handler.
            if (e.PropertyName == GetPropertyNameFromExpression(() => units.ForceViewUnit)) {
                logger.Debug("BalanceCalc received ForceViewUnit event");
            }

        }
        #endregion Unit Change Notification

        #region Plane Change Notification from ViewModel.Planes (No Planes to Left or Right of Sensors)
        /// <summary>
        /// Empty body: a plane property change that reaches this handler has no effect on the
        /// calculator's notifications.
        /// </summary>
        void planes_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion Plane Change Notification from ViewModel.Planes

        #region Sensor Change Notification from ViewModel.Sensors pages (No Sensors to Left or Right of Planes)
        /// <summary>
        /// Empty body, like the plane handler: sensor property changes arriving here trigger no
        /// re-notification and no MEAS calls.
        /// </summary>
        void sensors_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        } 
        #endregion Sensor Change Notification from ViewModel.Sensors

    }
}
