/*
 * Turns property-change events raised by the balance calculations (the log text calls them
 * BalCalcs) into change notifications for the LegacyViewModel's bound VM properties.
 * CALCSPropertyChangedHandler has the PropertyChangedEventHandler shape and switches on the raised
 * property name. For each name it re-announces every VM property the case treats as derived from
 * that value, so one change can refresh readouts, unit strings, gauge markers, needles and pointer
 * styling together. Some cases also call the class's VMRecalc* and VMRedraw* methods to rebuild
 * ranges, hole-list images or pattern arcs. Known names with no view impact break out silently,
 * and unknown names log a warning.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Security;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking;
using NLog;
using ZALTEMEX.Quantities;
using PName = Balancer.Properties.Resources.PropertyGridCategories.PGCategory;

namespace Balancer
{
    /// <summary>
    /// Provides the ViewModel and UI-state interface to the Legacy type of balancer.
    /// </summary>
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The handler looks only at e.PropertyName. Each case lists the VM properties built from
        /// one calculation property. If you add a VM property derived from a calculation value, add
        /// its notify call to every case whose source it reads. Otherwise the view shows a stale
        /// value until some other case announces it. Case labels are exact, case-sensitive strings
        /// that the compiler does not check. A calculation property renamed without updating its
        /// label falls into default, which only logs a warning.
        /// </summary>
        private void CALCSPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // A null name returns before the switch, so no VM property is refreshed and nothing is
            // logged. An empty string is different: it matches no label, reaches the default
            // branch and is logged as unhandled.
            if (e.PropertyName == null)
                return;

            // The regions group cases by topic and have no effect at run time. Each
            // NotifyPropertyChanged call names its VM property through a lambda rather than a
            // string, so a renamed or removed VM property fails to compile. The string case labels
            // get no such check. C# rejects duplicate constant labels, so each calculation name
            // can own at most one case.
            switch (e.PropertyName)
            {
                #region Readonly / non-UI property changes (ignore)
                // The calculations raise these static balance correction moment vectors, but this
                // handler derives no view property from them. Listing them keeps them out of the
                // default branch, which would otherwise log a warning on every change.
                case "StaticBalanceAutoPatternCorrectionMomentVector":
                case "StaticBalanceOneHoleCorrectionMomentVector":
                case "StaticBalanceTwoHoleCorrectionMomentVector":
                case "StaticBalanceTwoHoleHoleOneCorrectionMomentVector":
                case "StaticBalanceTwoHoleHoleTwoCorrectionMomentVector":
                case "StaticBalanceUBRotateCorrectionMomentVector":
                    break;
                #endregion

                #region Sector quantization
                // Toggling left-plane sector quantization announces both the On and the Off flag,
                // so a listener bound to only one of them still sees the switch. The case then
                // refreshes the values it treats as depending on the flag. These are the gauge
                // mass marker, the two sectorized marker angles (N and N+1), the mass units string
                // and angle readouts, and the pointer opacity and color.
                case "LeftProBalSectorQuantizationOn":
                    NotifyPropertyChanged(() => VMLeftSectorQuantizationOn);
                    NotifyPropertyChanged(() => VMLeftSectorQuantizationOff);

                    // All three gauge marker angles are re-announced because the quantization flag
                    // can change which markers the gauge shows. A marker bound to an angle that is
                    // not notified keeps its old position.
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // Mirrors the left-plane quantization case for the right plane, with the same ten
                // notifications in the same order. Keep the two in step when either one gains a
                // dependent property.
                case "RightProBalSectorQuantizationOn":
                    NotifyPropertyChanged(() => VMRightSectorQuantizationOn);
                    NotifyPropertyChanged(() => VMRightSectorQuantizationOff);

                    NotifyPropertyChanged(() => VMGaugeRightPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;
                // The couple quantization case follows the plane pattern, but for pointer styling
                // it refreshes only opacity. No couple pointer color property is announced
                // anywhere in this handler.
                case "LeftCoupleProBalQuantizationOn":
                    NotifyPropertyChanged(() => VMLeftCoupleQuantizationOn);
                    NotifyPropertyChanged(() => VMLeftCoupleQuantizationOff);

                    NotifyPropertyChanged(() => VMGaugeLeftCoupleMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    break;
                // Right-couple counterpart of the left-couple quantization case, with the same
                // nine notifications.
                case "RightCoupleProBalQuantizationOn":
                    NotifyPropertyChanged(() => VMRightCoupleQuantizationOn);
                    NotifyPropertyChanged(() => VMRightCoupleQuantizationOff);

                    NotifyPropertyChanged(() => VMGaugeRightCoupleMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);
                    break;

                // The source is named StaticUnbalance, but both the StaticUnbalance and the
                // StaticBalance gauge pointer opacities are refreshed. This handler treats both
                // gauges as reading the one quantization flag.
                case "StaticUnbalanceProBalSectorQuantizationOn":
                    NotifyPropertyChanged(() => VMStaticUnbalanceProBalSectorQuantizationOn);
                    NotifyPropertyChanged(() => VMStaticUnbalanceProBalSectorQuantizationOff);

                    NotifyPropertyChanged(() => VMGaugeProBalStaticUnbalanceMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    // The units-string property is spelled with a lowercase "bal"
                    // (VMStaticUnbalanceProbalMassMagnitudeUnitsString). The same spelling appears
                    // in every static unbalance case, so search for it exactly when you change it.
                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;
                #endregion

                #region Sectorization member changes
                // A new sector count refreshes the displayed count, the plane mass readouts and
                // the pointer styling. The gauge marker angles are not announced here. The
                // sectorized-vector cases below refresh them if the calculations raise
                // LeftPlaneProBalSectorizedMassVectorN or NPlus1 after the count changes.
                case "LeftPlaneProBalNumSectors":
                    NotifyPropertyChanged(() => VMLeftPlaneNumSectors);

                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // Right-plane counterpart of the sector-count case, with the same six
                // notifications.
                case "RightPlaneProBalNumSectors":
                    NotifyPropertyChanged(() => VMRightPlaneNumSectors);

                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;
                // The couple sector-count cases refresh the count, the mass readouts and pointer
                // opacity only, in line with the couple quantization cases.
                case "LeftCoupleProBalNumSectors":
                    NotifyPropertyChanged(() => VMLeftCoupleNumSectors);

                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    break;
                case "RightCoupleProBalNumSectors":
                    NotifyPropertyChanged(() => VMRightCoupleNumSectors);

                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);
                    break;
                // The calculation name is StaticUnbalanceProBalNumSectors, but the announced count
                // is VMStaticBalanceNumSectors. The VM side uses Balance where the calculation
                // side uses Unbalance, and both gauge pointer opacities are refreshed again.
                case "StaticUnbalanceProBalNumSectors":
                    NotifyPropertyChanged(() => VMStaticBalanceNumSectors);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;

                // Each sectorized vector case refreshes that vector's own magnitude, units string,
                // angle and gauge marker. It then refreshes the plane's combined mass readouts and
                // pointer styling, which the handler treats as depending on either sectorized
                // vector. For example, a new N vector moves the N marker, and the combined angle
                // string is re-read from whatever its getter now returns.
                case "LeftPlaneProBalSectorizedMassVectorN":
                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNMagnitude);
                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // The N+1 vector gets the same treatment as N, touching only its own N+1
                // magnitude, units, angle and marker properties, plus the shared plane mass and
                // pointer properties.
                case "LeftPlaneProBalSectorizedMassVectorNPlus1":
                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNPlus1Magnitude);
                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNPlus1MagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftPlaneProBalSectorizedMassVectorNPlus1AngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // On the right plane the VM magnitude properties drop the ProBal infix
                // (VMRightPlaneSectorizedMassVectorNMagnitude), while the angle property keeps it.
                // Two marker properties are announced: the plane marker and the gauge marker. Keep
                // both if either is bound.
                case "RightPlaneProBalSectorizedMassVectorN":
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNMagnitude);
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightPlaneProBalSectorizedMassVectorNAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;
                // Right-plane N+1 vector, with the same notification set as the right-plane N case
                // but for the N+1 properties.
                case "RightPlaneProBalSectorizedMassVectorNPlus1":
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNPlus1Magnitude);
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNPlus1MagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightPlaneProBalSectorizedMassVectorNPlus1AngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;
                // The left-couple sectorized vector cases announce both a couple marker angle and
                // a gauge marker angle, then the couple mass readouts and pointer opacity. As with
                // the other couple cases, no color is announced.
                case "LeftCoupleProBalSectorizedMassVectorN":
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNMagnitude);
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    break;
                // Left-couple N+1 counterpart of the case above.
                case "LeftCoupleProBalSectorizedMassVectorNPlus1":
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNPlus1Magnitude);
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNPlus1MagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNPlus1AngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    break;
                // Right-couple N vector, with the same structure as the left-couple case.
                case "RightCoupleProBalSectorizedMassVectorN":
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNMagnitude);
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);
                    break;
                // Right-couple N+1 vector, with the same structure as the left-couple N+1 case.
                case "RightCoupleProBalSectorizedMassVectorNPlus1":
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNPlus1Magnitude);
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNPlus1MagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNPlus1AngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);
                    break;
                // The static unbalance sectorized vectors refresh their own readouts and markers
                // and the ProBal static unbalance mass readouts. They also refresh both gauge
                // pointer opacities, matching the other static unbalance cases.
                case "StaticUnbalanceProBalSectorizedMassVectorN":
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNMagnitude);
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProBalSectorizedMassVectorNAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;
                // Static unbalance N+1 counterpart of the case above.
                case "StaticUnbalanceProBalSectorizedMassVectorNPlus1":
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNPlus1Magnitude);
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNPlus1MagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProBalSectorizedMassVectorNPlus1AngleDegrees);
                    NotifyPropertyChanged(() => VMStaticUnbalanceSectorizedMassVectorNPlus1MarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;
                #endregion

                #region Unbalance values changed
                // Moving the left plane relative to the left sensor refreshes the offset and the
                // plane's drawn scale position. It also refreshes all three within-tolerance flags
                // (static, left and right), because the handler treats the plane layout as an
                // input to every tolerance check.
                case "LeftPlaneOffsetFromLeftSensor":
                    NotifyPropertyChanged(() => VMLeftPlaneOffsetFromLeftSensor);
                    NotifyPropertyChanged(() => VMLeftPlaneScalePosition);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;
                // Right-plane counterpart of the offset case, with the same three tolerance flags.
                case "RightPlaneOffsetFromRightSensor":
                    NotifyPropertyChanged(() => VMRightPlaneOffsetFromRightSensor);
                    NotifyPropertyChanged(() => VMRightPlaneScalePosition);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;

                // A new correction radius announces the scaled radius and diameter along with the
                // raw radius. The calculation's own Scaled* properties are deliberately ignored
                // further down, so this case is what refreshes the scaled view values.
                case "LeftPlaneCorrectionRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionRadius);
                    NotifyPropertyChanged(() => VMLeftPlaneScaledCorrectionRadius);
                    NotifyPropertyChanged(() => VMLeftPlaneScaledCorrectionDiameter);
                    break;
                case "RightPlaneCorrectionRadius":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionRadius);
                    NotifyPropertyChanged(() => VMRightPlaneScaledCorrectionRadius);
                    NotifyPropertyChanged(() => VMRightPlaneScaledCorrectionDiameter);
                    break;

                // Only the scale magnitude itself is announced. The individual scale positions are
                // refreshed by their own cases if the calculations raise them.
                case "PlaneLocationsScaleMagnitude":
                    NotifyPropertyChanged(() => VMPlaneLocationsScaleMagnitude);
                    break;

                // A sensor moving on the scale also re-announces the center-of-mass scale
                // position, since both sensor cases list it as dependent. The plane positions are
                // left to the CMScalePosition case or their own cases.
                case "LeftSensorScalePosition":
                    NotifyPropertyChanged(() => VMLeftSensorScalePosition);
                    NotifyPropertyChanged(() => VMCMScalePosition);
                    break;
                case "RightSensorScalePosition":
                    NotifyPropertyChanged(() => VMRightSensorScalePosition);
                    NotifyPropertyChanged(() => VMCMScalePosition);
                    break;
                case "LeftPlaneScalePosition":
                    NotifyPropertyChanged(() => VMLeftPlaneScalePosition);
                    break;
                case "RightPlaneScalePosition":
                    NotifyPropertyChanged(() => VMRightPlaneScalePosition);
                    break;
                // A center-of-mass shift re-announces both plane scale positions, so the drawn
                // center-of-mass marker and the plane markers update together.
                case "CMScalePosition":
                    NotifyPropertyChanged(() => VMCMScalePosition);
                    NotifyPropertyChanged(() => VMLeftPlaneScalePosition);
                    NotifyPropertyChanged(() => VMRightPlaneScalePosition);
                    break;

                // These scaled outputs are consumed through the CorrectionRadius cases above,
                // which announce the matching VM values. Listing them here only keeps them out of
                // the warning log.
                case "LeftPlaneScaledCorrectionDiameter":
                case "LeftPlaneScaledCorrectionRadius":
                case "RightPlaneScaledCorrectionDiameter":
                case "RightPlaneScaledCorrectionRadius":
                    break; // all of these are calculation outputs (readonly) 

                // The overall unbalance moment has the widest fan-out in the handler, with
                // eighteen notify calls. It updates the unbalance gauge readouts, marker and
                // pointer, the three within-tolerance flags, the predicted-unbalance needle
                // extents on the left, right and static balance gauges, and the static balance
                // moment readouts.
                case "UnbalanceMomentVector":
                    NotifyPropertyChanged(() => VMUnbalanceMomentMagnitude);
                    NotifyPropertyChanged(() => VMUnbalanceMomentMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMUnbalanceMomentAngleDegrees);
                    NotifyPropertyChanged(() => VMUnbalanceMomentAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeUnbalanceMomentMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);

                    // Both plane needle extents are refreshed from the overall moment, not from
                    // the per-plane moment alone. A view showing a needle length therefore updates
                    // whichever moment changes.
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePredictedUBNeedleExtent);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePredictedUBNeedleExtent);

                    // The static balance moment readouts are driven by this same
                    // UnbalanceMomentVector event. No separate static balance moment name is
                    // handled in this switch.
                    NotifyPropertyChanged(() => VMStaticBalanceMomentVectorString);
                    NotifyPropertyChanged(() => VMStaticBalanceMomentMagnitude);
                    NotifyPropertyChanged(() => VMStaticBalanceMomentMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMStaticBalanceMomentAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticBalanceMomentAngleDegreesString);

                    NotifyPropertyChanged(() => VMStaticBalanceGaugePredictedUBNeedleExtent);
                    break;

                // The static unbalance mass refreshes two families of angle readouts: the
                // ProBal-prefixed ones and the plain StaticUnbalanceMassAngle ones. It also
                // refreshes the static unbalance marker, the static balance needle and both
                // pointer opacities.
                case "StaticUnbalanceMassVector":
                    NotifyPropertyChanged(() => VMStaticUnbalanceMassMagnitude);

                    NotifyPropertyChanged(() => VMStaticUnbalanceProbalMassMagnitudeUnitsString);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeProBalStaticUnbalanceMarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticUnbalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticBalanceMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;

                // Each correction radius name maps one-to-one to its VM property, with no
                // dependent refreshes.
                case "StaticUnbalanceCorrectionRadius":
                    NotifyPropertyChanged(() => VMStaticUnbalanceCorrectionRadius);
                    break;

                case "CoupleCorrectionRadius":
                    NotifyPropertyChanged(() => VMCoupleCorrectionRadius);
                    break;

                // Couple spacing positions both couple planes on the scale, so both couple scale
                // positions are refreshed along with the spacing value.
                case "CoupleSpacing":
                    NotifyPropertyChanged(() => VMCoupleSpacing);
                    NotifyPropertyChanged(() => VMLeftCoupleScalePosition);
                    NotifyPropertyChanged(() => VMRightCoupleScalePosition);
                    break;
                case "LeftCoupleScalePosition":
                    NotifyPropertyChanged(() => VMLeftCoupleScalePosition);
                    break;
                case "RightCoupleScalePosition":
                    NotifyPropertyChanged(() => VMRightCoupleScalePosition);
                    break;

                // A new plane mass vector refreshes magnitude, units, angle and angle string, then
                // the gauge marker and needle, then the pointer opacity and color. The marker and
                // needle are separate bindings, and both must move.
                case "LeftPlaneMassVector":
                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitude);
                    NotifyPropertyChanged(() => VMLeftPlaneMassMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeLeftPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // Right-plane counterpart of the plane mass case, with the same eight
                // notifications.
                case "RightPlaneMassVector":
                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitude);
                    NotifyPropertyChanged(() => VMRightPlaneMassMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeRightPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;

                // The plane moment vector refreshes its string, magnitude and angle readouts and
                // that plane's predicted-unbalance needle extent. The other plane's extent is left
                // alone here.
                case "LeftPlaneMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneMomentVectorString);
                    NotifyPropertyChanged(() => VMLeftPlaneMomentMagnitude);
                    NotifyPropertyChanged(() => VMLeftPlaneMomentMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftPlaneMomentAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMomentAngleDegreesString);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePredictedUBNeedleExtent);
                    break;
                // Right-plane counterpart of the moment case.
                case "RightPlaneMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneMomentVectorString);
                    NotifyPropertyChanged(() => VMRightPlaneMomentMagnitude);
                    NotifyPropertyChanged(() => VMRightPlaneMomentMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightPlaneMomentAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMomentAngleDegreesString);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePredictedUBNeedleExtent);
                    break;

                // The couple mass vector refreshes readouts, the gauge marker and pointer opacity.
                // Unlike the plane mass cases, no needle angle is announced.
                case "LeftCoupleMassVector":
                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitude);
                    NotifyPropertyChanged(() => VMLeftCoupleMassMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeLeftCoupleMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
                    break;
                case "RightCoupleMassVector":
                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitude);
                    NotifyPropertyChanged(() => VMRightCoupleMassMagnitudeUnitsString);

                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeRightCoupleMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity);
                    break;
                #endregion

                #region Rotor data, Units, grade and service maxRPM
                // Rotor mass refreshes the static tolerance moment and both per-plane tolerance
                // unit strings. It also refreshes all three within-tolerance flags, so changing
                // the mass re-evaluates every pass/fail indicator that reads from it.
                case "RotorMassMagnitude":
                    NotifyPropertyChanged(() => VMRotorMassMagnitude);
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);

                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);

                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;
                // Changing the rotor mass input unit re-announces VMRotorMassMagnitude together
                // with the unit. A magnitude field bound in the chosen unit then re-reads its
                // value, and every tolerance-related property is refreshed as for a mass change.
                case "RotorMassInputUnit":
                    NotifyPropertyChanged(() => VMRotorMassInputUnit);
                    NotifyPropertyChanged(() => VMRotorMassMagnitude);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;
                // Rotor grade feeds the same tolerance chain as rotor mass: tolerance moment,
                // per-plane tolerance unit strings and the three within-tolerance flags.
                case "RotorGrade":
                    NotifyPropertyChanged(() => VMRotorGrade);
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;
                // Maximum service speed refreshes the same tolerance set as rotor mass and grade,
                // so a new speed re-evaluates every within-tolerance indicator.
                case "RotorServiceMaxRPM":
                    NotifyPropertyChanged(() => VMRotorServiceMaxRPM);
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    break;

                // The center-of-mass position type announces VMCenterMassPositionType (the VM name
                // spells out CenterMass), the center-of-mass scale position, the three tolerance
                // flags, the tolerance moment and both tolerance unit strings.
                case "CMPositionType":
                    NotifyPropertyChanged(() => VMCenterMassPositionType);
                    NotifyPropertyChanged(() => VMCMScalePosition);

                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    break;
                // The center-of-mass offset from the left tolerance plane refreshes the offset,
                // the tolerance values and flags, and the drawn center-of-mass scale position.
                case "CMOffsetFromLeftTolerancePlane":
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMCenterMassOffsetFromLeftTolerancePlane);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMCMScalePosition);
                    break;
                // The static tolerance changes the static tolerance moment. Both per-plane
                // within-tolerance flags and unit strings are refreshed as well, because this
                // handler treats the per-plane tolerances as depending on the static one.
                case "StaticUnbalanceTolerance":
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    break;
                // The left-plane tolerance refreshes all three within-tolerance flags plus the
                // static and left tolerance moments and the left unit string.
                case "LeftTolerancePlaneUnbalanceTolerance":
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    break;
                // The right-plane tolerance refreshes all three within-tolerance flags plus the
                // right tolerance moment and its unit string.
                case "RightTolerancePlaneUnbalanceTolerance":
                    NotifyPropertyChanged(() => VMStaticUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceWithinTolerance);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMoment);
                    NotifyPropertyChanged(() => VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString);
                    break;
            #endregion

                #region Correction hole pattern, hole orientation and angle, correct, predicted moment values

                #region Hole orientation
                // Switching the left plane between axial and radial holes refreshes the
                // orientation, the IsAxial/IsRadial pair, and the point-mass-at-correction-radius
                // strings for all five correction forms: one hole, each of the two holes, auto
                // pattern and UB rotate.
                case "LeftPlaneHoleOrientation":
                    NotifyPropertyChanged(() => VMLeftPlaneHoleOrientation);
                    NotifyPropertyChanged(() => VMLeftPlaneHoleOrientationIsAxial);
                    NotifyPropertyChanged(() => VMLeftPlaneHoleOrientationIsRadial);
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;

                // Right-plane counterpart of the orientation case, with the same five point mass
                // strings.
                case "RightPlaneHoleOrientation":
                    NotifyPropertyChanged(() => VMRightPlaneHoleOrientation);
                    NotifyPropertyChanged(() => VMRightPlaneHoleOrientationIsAxial);
                    NotifyPropertyChanged(() => VMRightPlaneHoleOrientationIsRadial);
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;

                // The static balance orientation refreshes only the orientation and its
                // IsAxial/IsRadial pair. No point mass strings are listed for it.
                case "StaticBalanceHoleOrientation":
                    NotifyPropertyChanged(() => VMStaticBalanceHoleOrientation);
                    NotifyPropertyChanged(() => VMStaticBalanceHoleOrientationIsAxial);
                    NotifyPropertyChanged(() => VMStaticBalanceHoleOrientationIsRadial);
                    break;
                #endregion

                #region Plane roto starting angle and ending angle range for correction 
                // Replacing the left rotor object refreshes its start and end angles, then
                // recalculates the rotor ranges. It then refreshes physical radius, thickness and
                // both densities, and finally the five point mass strings. VMPartDensity is
                // announced here because every rotor-object and density case in this handler
                // announces it.
                case "LeftPlaneRotor":
                    NotifyPropertyChanged(() => VMLeftPlaneRotorStartAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorEndAngleDegrees);
                    // The range recalculation runs after the start and end angle notifications and
                    // before the size and density ones. Moving it changes what listeners observe
                    // in between.
                    VMRecalcLeftRotorRanges();

                    NotifyPropertyChanged(() => VMLeftPlaneRotorPhysicalRadius);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorThickness);
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);

                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;
                // A single start or end angle change refreshes that angle and reruns
                // VMRecalcLeftRotorRanges. The other angle is not re-announced.
                case "LeftPlaneRotorStartAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneRotorStartAngleDegrees);
                    VMRecalcLeftRotorRanges();
                    break;
                case "LeftPlaneRotorEndAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneRotorEndAngleDegrees);
                    VMRecalcLeftRotorRanges();
                    break;

                // Right-plane counterpart of the rotor case, in the same order: angles, range
                // recalculation, sizes and densities, then the five point mass strings.
                case "RightPlaneRotor":
                    NotifyPropertyChanged(() => VMRightPlaneRotorStartAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneRotorEndAngleDegrees);
                    VMRecalcRightRotorRanges();

                    NotifyPropertyChanged(() => VMRightPlaneRotorPhysicalRadius);
                    NotifyPropertyChanged(() => VMRightPlaneRotorThickness);
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMRightPlaneRotorDensity);

                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;
                // Right-plane start and end angle changes each rerun VMRecalcRightRotorRanges
                // after announcing their own angle.
                case "RightPlaneRotorStartAngle":
                    NotifyPropertyChanged(() => VMRightPlaneRotorStartAngleDegrees);
                    VMRecalcRightRotorRanges();
                    break;
                case "RightPlaneRotorEndAngle":
                    NotifyPropertyChanged(() => VMRightPlaneRotorEndAngleDegrees);
                    VMRecalcRightRotorRanges();
                    break;

                // The physical radius refreshes the five point mass strings along with itself, in
                // the same set the orientation and rotor cases use.
                case "LeftPlaneRotorPhysicalRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneRotorPhysicalRadius);
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneRotorPhysicalRadius":
                    NotifyPropertyChanged(() => VMRightPlaneRotorPhysicalRadius);
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;

                // Rotor thickness maps one-to-one to its VM property, and no strings or ranges are
                // refreshed.
                case "LeftPlaneRotorThickness":
                    NotifyPropertyChanged(() => VMLeftPlaneRotorThickness);
                    break;
                case "RightPlaneRotorThickness":
                    NotifyPropertyChanged(() => VMRightPlaneRotorThickness);
                    break;

                // Call out the balance ratio densitities (this will be billet or cast) if either plane is changed.
                case "LeftPlaneRotorDensity":
                    // Whichever plane's density changes, this case refreshes VMPartDensity and
                    // both plane densities. The StaticBalanceRotorDensity case further down
                    // refreshes the same three plus the static balance density.
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                    NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                    break;
                case "RightPlaneRotorDensity":
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                    NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                    break;
                #endregion

                #region Correction hole lists

                // Make sure to recreate the image for each of these items.
                case "LeftPlaneAutoPatternCorrectionHoleList":
                // C# allows stacked empty case labels, so all four left-plane hole lists share one
                // body.
                case "LeftPlaneOneHoleCorrectionHoleList":
                case "LeftPlaneTwoHolesCorrectionHoleList":
                case "LeftPlaneUBRotateCorrectionHoleList":
                    // The pointer opacity and color are re-announced first. Then the hole-list
                    // image is redrawn, and only after that is the pattern arc recalculated.
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    VMRedrawLeftPlaneHoleList();
                    VMRecalcLeftPlaneHolePatternArc();
                    break;

                // Auto pattern is not available if one hole, so the view never shows an auto patter image. 
                // If we click an obscured up arrow, it tries to move the hole list mouse adorner to the mouse. Then, when we change
                // the pattern to auto and the new images gets drawn, the mouse adorner is at the old obscured location and clicks do
                // not work.
                case "LeftPlaneAutoPatternIsNotOneHole":
                    // Only the matching VM flag is announced. The hole-list redraw the comment
                    // above describes comes from the hole-list cases when the calculations raise a
                    // list change.
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternIsNotOneHole);
                    break;
                case "RightPlaneAutoPatternIsNotOneHole":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternIsNotOneHole);
                    break;
                case "StaticBalanceAutoPatternIsNotOneHole":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternIsNotOneHole);
                    break;

                // Right-plane hole lists follow the left-plane sequence: pointer styling, redraw,
                // then arc recalculation.
                case "RightPlaneAutoPatternCorrectionHoleList":
                case "RightPlaneOneHoleCorrectionHoleList":
                case "RightPlaneTwoHolesCorrectionHoleList":
                case "RightPlaneUBRotateCorrectionHoleList":
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    VMRedrawRightPlaneHoleList();
                    VMRecalcRightPlaneHolePatternArc();
                    break;

                // The static balance hole lists refresh both gauge pointer opacities and redraw
                // the list. The static pattern arc is recalculated by the static first and last
                // hole angle cases instead.
                case "StaticBalanceAutoPatternCorrectionHoleList":
                case "StaticBalanceOneHoleCorrectionHoleList":
                case "StaticBalanceTwoHolesCorrectionHoleList":
                case "StaticBalanceUBRotateCorrectionHoleList":
                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    VMRedrawStaticBalanceHoleList();
                    break;
                #endregion

                #region Correction Radius and Mode changes. (When these happen the ranges we display may change)

                // A new left correction radius redraws the hole list, then recalculates the
                // pattern arc. It also refreshes the five point mass strings, as the physical
                // radius case does.
                case "LeftPlaneRotorCorrectionRadius":
                    VMRedrawLeftPlaneHoleList();
                    VMRecalcLeftPlaneHolePatternArc();
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;
                // Right-plane counterpart of the correction radius case.
                case "RightPlaneRotorCorrectionRadius":
                    VMRedrawRightPlaneHoleList();
                    VMRecalcRightPlaneHolePatternArc();
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;

                // Changing the left correction mode (subtract, add or shift vector) refreshes the
                // three mode flags, the VM mode and the two combined pattern-and-mode flags. It
                // also refreshes the mass angle readouts, gauge marker and needle, both sectorized
                // markers and pointer styling. The magnitude readouts are not re-announced here.
                case "LeftPlaneUBCorrectionMode":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionModeIsSubMass);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionModeIsAddMass);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionModeIsShiftVector);
                    NotifyPropertyChanged(() => VMLeftPlaneUBCorrectionMode);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub);

                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeLeftPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
                    break;
                // Right-plane counterpart of the correction mode case.
                case "RightPlaneUBCorrectionMode":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionModeIsSubMass);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionModeIsAddMass);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionModeIsShiftVector);
                    NotifyPropertyChanged(() => VMRightPlaneUBCorrectionMode);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub);

                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeRightPlaneMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
                    break;

                // The static balance correction mode mirrors the plane cases but announces
                // StaticBalance mass readouts. It also refreshes the StaticUnbalance sectorized
                // gauge markers and both pointer opacities.
                case "StaticBalanceUBCorrectionMode":
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionModeIsSubMass);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionModeIsAddMass);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionModeIsShiftVector);
                    NotifyPropertyChanged(() => VMStaticBalanceUBCorrectionMode);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsAddOrSub);

                    NotifyPropertyChanged(() => VMStaticBalanceMassAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticBalanceMassAngleDegreesString);

                    NotifyPropertyChanged(() => VMGaugeStaticBalanceMassMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticBalanceMassNeedleAngleDegrees);

                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees);
                    NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);

                    NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
                    break;
                #endregion

                #region Correction mode affects many things

                // A new hole pattern refreshes the three pattern flags (one hole, two holes, auto
                // pattern). It also refreshes the two flags that combine pattern with mode,
                // because those depend on both the pattern and the correction mode.
                case "LeftPlaneCorrectionHolePattern":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternIsOneHole);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternIsTwoHoles);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternIsAutoPattern);

                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub);
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    break;
                // Right-plane counterpart of the hole pattern case.
                case "RightPlaneCorrectionHolePattern":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternIsOneHole);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternIsTwoHoles);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternIsAutoPattern);

                    NotifyPropertyChanged(() => VMRightPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub);
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    break;

                // The per-pattern enabled flags map one-to-one. Each one refreshes only its own VM
                // flag.
                case "LeftPlaneCorrectionHolePatternOneHoleIsEnabled":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternOneHoleIsEnabled);
                    break;
                case "LeftPlaneCorrectionHolePatternTwoHolesIsEnabled":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternTwoHolesIsEnabled);
                    break;
                case "LeftPlaneCorrectionHolePatternAutoPatternIsEnabled":
                    NotifyPropertyChanged(() => VMLeftPlaneCorrectionHolePatternAutoPatternIsEnabled);
                    break;

                case "RightPlaneCorrectionHolePatternOneHoleIsEnabled":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternOneHoleIsEnabled);
                    break;
                case "RightPlaneCorrectionHolePatternTwoHolesIsEnabled":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternTwoHolesIsEnabled);
                    break;
                case "RightPlaneCorrectionHolePatternAutoPatternIsEnabled":
                    NotifyPropertyChanged(() => VMRightPlaneCorrectionHolePatternAutoPatternIsEnabled);
                    break;

                // The VM names for input angles carry a Degrees suffix that the calculation names
                // lack. Keep the pairing in mind when matching a calculation property to its VM
                // property.
                case "LeftOneHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMLeftOneHoleHoleOneAngleInputDegrees);
                    break;

                case "LeftTwoHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMLeftTwoHoleHoleOneAngleInputDegrees);
                    break;
                case "LeftTwoHoleHoleTwoInputAngle":
                    NotifyPropertyChanged(() => VMLeftTwoHoleHoleTwoAngleInputDegrees);
                    break;

                case "RightOneHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMRightOneHoleHoleOneAngleInputDegrees);
                    break;

                case "RightTwoHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMRightTwoHoleHoleOneAngleInputDegrees);
                    break;
                case "RightTwoHoleHoleTwoInputAngle":
                    NotifyPropertyChanged(() => VMRightTwoHoleHoleTwoAngleInputDegrees);
                    break;
                #endregion

                #region Complex Correct, BalMass and UBRotate strings and items based on moment vector changes

                // Each per-hole correction moment vector refreshes only the point mass string for
                // that hole.
                case "LeftPlaneOneHoleCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneOneHoleCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOnePointMassAtCorrectionRadiusString);
                    break;
                // The combined two-hole correction vectors refresh nothing. The per-hole vectors
                // that follow carry the two-hole string updates.
                case "LeftPlaneTwoHoleCorrectionMomentVector":
                case "RightPlaneTwoHoleCorrectionMomentVector":
                    break;
                case "LeftPlaneTwoHoleHoleOneCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneTwoHoleHoleOneCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOnePointMassAtCorrectionRadiusString);
                    break;
                case "LeftPlaneTwoHoleHoleTwoCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneTwoHoleHoleTwoCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadiusString);
                    break;
                case "LeftPlaneAutoPatternCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneAutoPatternCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternPointMassAtCorrectionRadiusString);
                    break;

                // The correction percentage refreshes itself and the left plane's prediction
                // magnitude and angle strings, predicted needle angle, predicted within-tolerance
                // flag and needle extent.
                case "UBCorrectionPercentage":
                    NotifyPropertyChanged(() => VMUBCorrectionPercentage);
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeLeftPlanePredictedUBNeedleAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftTolerancePlanePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePredictedUBNeedleExtent);
                    break;

                // The vector case refreshes the union of what the magnitude and angle cases below
                // refresh. A calculation that raises only the vector, or only one component, still
                // updates every prediction readout that component touches.
                case "LeftPlanePredictedUBMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeLeftPlanePredictedUBNeedleAngleDegrees);
                    NotifyPropertyChanged(() => VMLeftTolerancePlanePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePredictedUBNeedleExtent);
                    break;
                // The magnitude alone affects the magnitude string, the predicted within-tolerance
                // flag and the needle length, but not the needle angle.
                case "LeftPlanePredictedUBMomentMagnitude":
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMLeftTolerancePlanePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMLeftPlaneGaugePredictedUBNeedleExtent);
                    break;
                // The angle alone affects the angle string and the needle angle, but not tolerance
                // or extent.
                case "LeftPlanePredictedUBMomentAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeLeftPlanePredictedUBNeedleAngleDegrees);
                    break;

                // One-hole output angle, axial radius and depth each map to a single VM property.
                // The angle is announced as its Degrees string only.
                case "LeftPlaneOneHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOneAngleOutputDegreesString);
                    break;
                case "LeftPlaneOneHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "LeftPlaneOneHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOneDepth);
                    break;

                // The two-hole per-hole outputs follow the same one-to-one pattern, separately for
                // hole one and hole two.
                case "LeftPlaneTwoHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOneAngleOutputDegreesString);
                    break;
                case "LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "LeftPlaneTwoHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleOneDepth);
                    break;

                case "LeftPlaneTwoHoleHoleTwoAngleOutput":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoAngleOutputDegreesString);
                    break;
                case "LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                    break;
                case "LeftPlaneTwoHoleHoleTwoDepth":
                    NotifyPropertyChanged(() => VMLeftPlaneTwoHoleHoleTwoDepth);
                    break;

                // The auto pattern hole count maps to its VM property only, and no arc
                // recalculation follows.
                case "LeftPlaneAutoPatternNumHoles":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternNumHoles);
                    break;

                // Changing the first auto pattern hole angle refreshes its string and the drawn
                // arc start, then recalculates the left pattern arc.
                case "LeftPlaneAutoPatternFirstHoleAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternFirstHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcStartAngle);
                    VMRecalcLeftPlaneHolePatternArc();
                    break;

                // The delta angle refreshes only its display string. The arc is not recalculated
                // for it.
                case "LeftPlaneAutoPatternDeltaAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternDeltaAngleDegreesString);
                    break;

                // The last hole angle moves the arc end. Its string and the arc end are announced,
                // then the arc is recalculated, matching the first-hole case.
                case "LeftPlaneAutoPatternLastHoleAngle":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternLastHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMLeftPlaneHolePatternArcEndAngle);
                    VMRecalcLeftPlaneHolePatternArc();
                    break;

                // Auto pattern hole depth and axial radius are one-to-one mappings.
                case "LeftPlaneAutoPatternHoleDepth":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternHoleDepth);
                    break;
                case "LeftPlaneAutoPatternAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneAutoPatternAxialHoleRotorRadius);
                    break;

                // The right-plane prediction cases have the same vector, magnitude and angle split
                // as the left, and the vector case again covers both components.
                case "RightPlanePredictedUBMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMRightPlaneUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeRightPlanePredictedUBNeedleAngleDegrees);
                    NotifyPropertyChanged(() => VMRightTolerancePlanePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePredictedUBNeedleExtent);
                    break;
                case "RightPlanePredictedUBMomentMagnitude":
                    NotifyPropertyChanged(() => VMRightPlaneUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMRightTolerancePlanePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMRightPlaneGaugePredictedUBNeedleExtent);
                    break;
                case "RightPlanePredictedUBMomentAngle":
                    NotifyPropertyChanged(() => VMRightPlaneUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeRightPlanePredictedUBNeedleAngleDegrees);
                    break;
                // The right-plane prediction angle name refreshes only the angle string, not the
                // needle.
                case "RightPlaneUBPredictionAngle":
                    NotifyPropertyChanged(() => VMRightPlaneUBPredictionAngleDegreesString);
                    break;

                // Right-plane one-hole outputs, mapped one-to-one like the left.
                case "RightPlaneOneHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOneAngleOutputDegreesString);
                    break;
                case "RightPlaneOneHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "RightPlaneOneHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMRightPlaneOneHoleHoleOneDepth);
                    break;

                // Right-plane two-hole outputs, one-to-one per hole.
                case "RightPlaneTwoHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneAngleOutputDegreesString);
                    break;
                case "RightPlaneTwoHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "RightPlaneTwoHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneDepth);
                    break;

                case "RightPlaneTwoHoleHoleTwoAngleOutput":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoAngleOutputDegreesString);
                    break;
                case "RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
                    break;
                case "RightPlaneTwoHoleHoleTwoDepth":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleTwoDepth);
                    break;

                // Right-plane auto pattern values follow the left-plane pattern: the first and
                // last hole angles move the arc and recalculate it, while the count, delta, depth
                // and radius update their own property only.
                case "RightPlaneAutoPatternNumHoles":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternNumHoles);
                    break;
                case "RightPlaneAutoPatternFirstHoleAngle":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternFirstHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMRightPlaneHolePatternArcStartAngle);
                    VMRecalcRightPlaneHolePatternArc();
                    break;
                case "RightPlaneAutoPatternDeltaAngle":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternDeltaAngleDegreesString);
                    break;
                case "RightPlaneAutoPatternLastHoleAngle":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternLastHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMRightPlaneHolePatternArcEndAngle);
                    VMRecalcRightPlaneHolePatternArc();
                    break;
                case "RightPlaneAutoPatternHoleDepth":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternHoleDepth);
                    break;
                case "RightPlaneAutoPatternAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMRightPlaneAutoPatternAxialHoleRotorRadius);
                    break;
                #endregion

                #region Axial or Radial and depth, angle and slug calc changes
                // The IsAxial name is handled on its own here, apart from the orientation case. It
                // refreshes only the IsAxial flag and not IsRadial.
                case "LeftPlaneHoleOrientationIsAxial":
                    NotifyPropertyChanged(() => VMLeftPlaneHoleOrientationIsAxial);
                    break;
                case "RightPlaneHoleOrientationIsAxial":
                    NotifyPropertyChanged(() => VMRightPlaneHoleOrientationIsAxial);
                    break;

                // Cylinder and cone length cases both re-announce the overall slug length, so the
                // overall value stays current whichever part changes. Some VM names use a capital
                // "PLane" spelling, which must be matched exactly.
                case "LeftPlaneOneHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMLeftPLaneOneHoleHoleOneSlugOverallLen);
                    break;
                case "LeftPlaneOneHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMLeftPlaneOneHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMLeftPLaneOneHoleHoleOneSlugOverallLen);
                    break;

                // Right one-hole slug lengths, in the same cylinder/cone/overall pairing.
                case "RightPlaneOneHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMRightPLaneOneHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMRightPLaneOneHoleHoleOneSlugOverallLen);
                    break;
                case "RightPlaneOneHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMRightPLaneOneHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMRightPLaneOneHoleHoleOneSlugOverallLen);
                    break;

                // Left two-hole hole-one slug lengths, paired with their overall length.
                case "LeftPlaneTwoHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleOneSlugOverallLen);
                    break;
                case "LeftPlaneTwoHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleOneSlugOverallLen);
                    break;

                // Right two-hole hole-one slug lengths, paired with their overall length.
                case "RightPlaneTwoHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneSlugOverallLen);
                    break;
                case "RightPlaneTwoHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMRightPlaneTwoHoleHoleOneSlugOverallLen);
                    break;

                // Left two-hole hole-two slug lengths, paired with their overall length.
                case "LeftPlaneTwoHoleHoleTwoSlugCylinderLen":
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleTwoSlugCylinderLen);
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleTwoSlugOverallLen);
                    break;
                case "LeftPlaneTwoHoleHoleTwoSlugConeLen":
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleTwoSlugConeLen);
                    NotifyPropertyChanged(() => VMLeftPLaneTwoHoleHoleTwoSlugOverallLen);
                    break;

                // Right two-hole hole-two slug lengths, paired with their overall length.
                case "RightPlaneTwoHoleHoleTwoSlugCylinderLen":
                    NotifyPropertyChanged(() => VMRightPLaneTwoHoleHoleTwoSlugCylinderLen);
                    NotifyPropertyChanged(() => VMRightPLaneTwoHoleHoleTwoSlugOverallLen);
                    break;
                case "RightPlaneTwoHoleHoleTwoSlugConeLen":
                    NotifyPropertyChanged(() => VMRightPLaneTwoHoleHoleTwoSlugConeLen);
                    NotifyPropertyChanged(() => VMRightPLaneTwoHoleHoleTwoSlugOverallLen);
                    break;

                // Left auto pattern slug lengths, paired with their overall length.
                case "LeftPlaneAutoPatternSlugCylinderLen":
                    NotifyPropertyChanged(() => VMLeftPLaneAutoPatternSlugCylinderLen);
                    NotifyPropertyChanged(() => VMLeftPLaneAutoPatternSlugOverallLen);
                    break;
                case "LeftPlaneAutoPatternSlugConeLen":
                    NotifyPropertyChanged(() => VMLeftPLaneAutoPatternSlugConeLen);
                    NotifyPropertyChanged(() => VMLeftPLaneAutoPatternSlugOverallLen);
                    break;

                // Right auto pattern slug lengths, paired with their overall length.
                case "RightPlaneAutoPatternSlugCylinderLen":
                    NotifyPropertyChanged(() => VMRightPLaneAutoPatternSlugCylinderLen);
                    NotifyPropertyChanged(() => VMRightPLaneAutoPatternSlugOverallLen);
                    break;
                case "RightPlaneAutoPatternSlugConeLen":
                    NotifyPropertyChanged(() => VMRightPLaneAutoPatternSlugConeLen);
                    NotifyPropertyChanged(() => VMRightPLaneAutoPatternSlugOverallLen);
                    break;

                // The UB rotate angle input refreshes its Degrees VM property.
                case "LeftUBRotateAngleInput":
                    NotifyPropertyChanged(() => VMLeftUBRotateAngleInputDegrees);
                    break;
                // This case label carries the VM prefix, so it fires only when a property with
                // exactly that name is raised.
                case "VMLeftUBRotateMagnitudeInput":
                    NotifyPropertyChanged(() => VMLeftUBRotateMagnitudeInput);
                    break;

                // Right-plane UB rotate inputs, with the same label form as the left.
                case "RightUBRotateAngleInput":
                    NotifyPropertyChanged(() => VMRightUBRotateAngleInputDegrees);
                    break;
                case "VMRightUBRotateMagnitudeInput":
                    NotifyPropertyChanged(() => VMRightUBRotateMagnitudeInput);
                    break;

                // UB rotate slug cylinder and cone lengths each also refresh the overall length,
                // as the other slug cases do.
                case "LeftPlaneUBRotateHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateHoleOneSlugOverallLen);
                    break;
                case "RightPlaneUBRotateHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateHoleOneSlugOverallLen);
                    break;

                case "LeftPlaneUBRotateHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateHoleOneSlugOverallLen);
                    break;
                case "RightPlaneUBRotateHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateHoleOneSlugOverallLen);
                    break;

                // The calculation name includes HoleOne but the VM depth property does not.
                case "LeftPlaneUBRotateHoleOneDepth":
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateDepth);
                    break;
                case "RightPlaneUBRotateHoleOneDepth":
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateDepth);
                    break;

                // The UB rotate output angle refreshes both a numeric Degrees property and its
                // string, unlike the one-hole and two-hole outputs, which announce only strings.
                case "LeftPlaneUBRotateHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMLeftUBRotateAngleOutputDegrees);
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateAngleOutputDegreesString);
                    break;
                case "RightPlaneUBRotateHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMRightUBRotateAngleOutputDegrees);
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateAngleOutputDegreesString);
                    break;
                case "StaticBalanceUBRotateHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateAngleOutputDegrees);
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateAngleOutputDegreesString);
                    break;

                // UB rotate axial radius is a one-to-one mapping per plane.
                case "LeftPlaneUBRotateHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotateAxialHoleRotorRadius);
                    break;
                case "RightPlaneUBRotateHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMRightPlaneUBRotateAxialHoleRotorRadius);
                    break;

                // The UB rotate correction moment refreshes only the UB rotate point mass string.
                case "LeftPlaneUBRotateCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMLeftPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;
                case "RightPlaneUBRotateCorrectionMomentVector":
                    NotifyPropertyChanged(() => VMRightPlaneUBRotatePointMassAtCorrectionRadiusString);
                    break;

                // The desired-result inputs map onto the same VM input properties as the UB rotate
                // input cases above, so both calculation names refresh the same bindings.
                case "LeftUBRotateDesiredResultInputMagnitude":
                    NotifyPropertyChanged(() => VMLeftUBRotateMagnitudeInput);
                    break;
                case "LeftUBRotateDesiredResultInputAngle":
                    NotifyPropertyChanged(() => VMLeftUBRotateAngleInputDegrees);
                    break;

                case "RightUBRotateDesiredResultInputMagnitude":
                    NotifyPropertyChanged(() => VMRightUBRotateMagnitudeInput);
                    break;
                case "RightUBRotateDesiredResultInputAngle":
                    NotifyPropertyChanged(() => VMRightUBRotateAngleInputDegrees);
                    break;

                // The static balance predicted magnitude refreshes its string, the predicted
                // within-tolerance flag and the needle extent, matching the plane magnitude cases.
                case "StaticBalancePredictedUBMomentMagnitude":
                    NotifyPropertyChanged(() => VMStaticBalanceUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMStaticBalancePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePredictedUBNeedleExtent);
                    break;

                // The static balance predicted angle refreshes its string and needle angle.
                case "StaticBalancePredictedUBMomentAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeStaticBalancePredictedUBNeedleAngleDegrees);
                    break;
                // The static balance prediction angle name refreshes only the angle string.
                case "StaticBalanceUBPredictionAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceUBPredictionAngleDegreesString);
                    break;
                // The static balance one-hole and two-hole outputs are one-to-one mappings,
                // following the plane cases.
                case "StaticBalanceOneHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneAngleOutputDegreesString);
                    break;
                case "StaticBalanceOneHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "StaticBalanceOneHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneDepth);
                    break;
                case "StaticBalanceTwoHoleHoleOneAngleOutput":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneAngleOutputDegreesString);
                    break;
                case "StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
                    break;
                case "StaticBalanceTwoHoleHoleOneDepth":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneDepth);
                    break;
                case "StaticBalanceTwoHoleHoleTwoAngleOutput":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoAngleOutputDegreesString);
                    break;
                case "StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
                    break;
                case "StaticBalanceTwoHoleHoleTwoDepth":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoDepth);
                    break;
                // The static auto pattern count is a one-to-one mapping.
                case "StaticBalanceAutoPatternNumHoles":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternNumHoles);
                    break;
                // The static first hole angle moves the arc start and recalculates the static
                // pattern arc. This is the static counterpart that the static hole-list cases rely
                // on for the arc.
                case "StaticBalanceAutoPatternFirstHoleAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternFirstHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcStartAngle);
                    VMRecalcStaticBalanceHolePatternArc();
                    break;
                // The static delta angle refreshes its string only.
                case "StaticBalanceAutoPatternDeltaAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternDeltaAngleDegreesString);
                    break;
                // The static last hole angle moves the arc end, then recalculates the arc.
                case "StaticBalanceAutoPatternLastHoleAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternLastHoleAngleDegreesString);
                    NotifyPropertyChanged(() => VMStaticBalanceHolePatternArcEndAngle);
                    VMRecalcStaticBalanceHolePatternArc();
                    break;
                // Static auto pattern depth and axial radius are one-to-one mappings.
                case "StaticBalanceAutoPatternHoleDepth":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternHoleDepth);
                    break;
                case "StaticBalanceAutoPatternAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternAxialHoleRotorRadius);
                    break;

                // The static IsAxial name refreshes only the IsAxial flag.
                case "StaticBalanceHoleOrientationIsAxial":
                    NotifyPropertyChanged(() => VMStaticBalanceHoleOrientationIsAxial);
                    break;

                case "StaticBalanceRotor":
                    // Replacing the static balance rotor refreshes its angles, reruns
                    // VMRecalcStaticBalanceRotorRanges, then refreshes radius, thickness,
                    // VMPartDensity and the static density, in the same order as the plane rotor
                    // cases.
                    NotifyPropertyChanged(
                        () => VMStaticBalanceRotorStartAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticBalanceRotorEndAngleDegrees);
                    VMRecalcStaticBalanceRotorRanges();

                    NotifyPropertyChanged(() => VMStaticBalanceRotorPhysicalRadius);
                    NotifyPropertyChanged(() => VMStaticBalanceRotorThickness);
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
                    break;

                // The static auto pattern and one-hole slug lengths each refresh their overall
                // length too.
                case "StaticBalanceAutoPatternSlugConeLen":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternSlugConeLen);
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternSlugOverallLen);
                    break;
                case "StaticBalanceAutoPatternSlugCylinderLen":
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternSlugCylinderLen);
                    NotifyPropertyChanged(() => VMStaticBalanceAutoPatternSlugOverallLen);
                    break;
                case "StaticBalanceOneHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneSlugOverallLen);
                    break;
                case "StaticBalanceOneHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneSlugOverallLen);
                    break;

                // The static balance predicted vector refreshes the union of the magnitude and
                // angle cases above: both strings, the needle angle, the tolerance flag and the
                // extent.
                case "StaticBalancePredictedUBMomentVector":
                    NotifyPropertyChanged(() => VMStaticBalanceUBPredictionMagnitudeString);
                    NotifyPropertyChanged(() => VMStaticBalanceUBPredictionAngleDegreesString);
                    NotifyPropertyChanged(() => VMGaugeStaticBalancePredictedUBNeedleAngleDegrees);
                    NotifyPropertyChanged(() => VMStaticBalancePredictedUBWithinTolerance);
                    NotifyPropertyChanged(() => VMStaticBalanceGaugePredictedUBNeedleExtent);
                    break;

                // The static rotor density refreshes VMPartDensity, both plane densities and its
                // own density, so every density display updates together.
                case "StaticBalanceRotorDensity":
                    NotifyPropertyChanged(() => VMPartDensity);
                    NotifyPropertyChanged(() => VMLeftPlaneRotorDensity);
                    NotifyPropertyChanged(() => VMRightPlaneRotorDensity);
                    NotifyPropertyChanged(() => VMStaticBalanceRotorDensity);
                    break;

                // Static start and end angles each rerun the static rotor range recalculation
                // after announcing their own angle.
                case "StaticBalanceRotorStartAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceRotorStartAngleDegrees);
                    VMRecalcStaticBalanceRotorRanges();
                    break;
                case "StaticBalanceRotorEndAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceRotorEndAngleDegrees);
                    VMRecalcStaticBalanceRotorRanges();
                    break;
                // The static correction radius only redraws the static hole list. No VM property
                // is announced for it.
                case "StaticBalanceRotorCorrectionRadius":
                    VMRedrawStaticBalanceHoleList();
                    break;
                // Static physical radius and thickness are one-to-one mappings.
                case "StaticBalanceRotorPhysicalRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceRotorPhysicalRadius);
                    break;
                case "StaticBalanceRotorThickness":
                    NotifyPropertyChanged(() => VMStaticBalanceRotorThickness);
                    break;
                // Static two-hole slug lengths refresh their overall length along with the changed
                // part.
                case "StaticBalanceTwoHoleHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneSlugOverallLen);
                    break;
                case "StaticBalanceTwoHoleHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneSlugOverallLen);
                    break;
                case "StaticBalanceTwoHoleHoleTwoSlugConeLen":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoSlugConeLen);
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoSlugOverallLen);
                    break;
                case "StaticBalanceTwoHoleHoleTwoSlugCylinderLen":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoSlugCylinderLen);
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoSlugOverallLen);
                    break;
                // The static desired-result magnitude maps onto the static UB rotate magnitude
                // input.
                case "StaticBalanceUBRotateDesiredResultInputMagnitude":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateMagnitudeInput);
                    break;
                // Static UB rotate radius, depth and slug lengths follow the plane UB rotate
                // pattern, with the HoleOne infix dropped from the radius and depth VM names.
                case "StaticBalanceUBRotateHoleOneAxialHoleRotorRadius":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateAxialHoleRotorRadius);
                    break;
                case "StaticBalanceUBRotateHoleOneDepth":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateDepth);
                    break;
                case "StaticBalanceUBRotateHoleOneSlugConeLen":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateHoleOneSlugConeLen);
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateHoleOneSlugOverallLen);
                    break;
                case "StaticBalanceUBRotateHoleOneSlugCylinderLen":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateHoleOneSlugCylinderLen);
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateHoleOneSlugOverallLen);
                    break;
                // The static enabled flags and input angles are one-to-one mappings.
                case "StaticBalanceCorrectionHolePatternOneHoleIsEnabled":
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternOneHoleIsEnabled);
                    break;
                case "StaticBalanceCorrectionHolePatternTwoHolesIsEnabled":
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternTwoHolesIsEnabled);
                    break;
                case "StaticBalanceCorrectionHolePatternAutoPatternIsEnabled":
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternAutoPatternIsEnabled);
                    break;
                case "StaticBalanceOneHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceOneHoleHoleOneAngleInputDegrees);
                    break;
                case "StaticBalanceTwoHoleHoleOneInputAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleOneAngleInputDegrees);
                    break;
                case "StaticBalanceTwoHoleHoleTwoInputAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceTwoHoleHoleTwoAngleInputDegrees);
                    break;
                // The static pattern change refreshes the three pattern flags and the two flags
                // that combine pattern with mode, as the plane cases do.
                case "StaticBalanceCorrectionHolePattern":
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternIsOneHole);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternIsTwoHoles);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionHolePatternIsAutoPattern);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsAddOrSub);
                    NotifyPropertyChanged(() => VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsUBRotate);
                    break;
                case "StaticBalanceUBRotateDesiredResultInputAngle":
                    NotifyPropertyChanged(() => VMStaticBalanceUBRotateAngleInputDegrees);
                    break;
            #endregion

                #endregion

                // Every name not matched above ends here. Only a warning is logged and no VM
                // property is refreshed. Add a case for a new calculation property that has view
                // dependents, or add its name to an ignore group if it has none, so the log stays
                // quiet.
                default:
                    logger.Warn("UNHANDLED VM BalCalcs {0} event.", e.PropertyName);
                    break;
            }
        }
    }
}
