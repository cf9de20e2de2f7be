/*
 * Relays property-change notifications from model-side objects to the view model, so bound views
 * refresh the view-model properties derived from them. There are four handlers: one each for the
 * VFD, the model, the part and the machine. Each one matches the incoming property name against
 * string literals and raises NotifyPropertyChanged for every dependent view-model property. A null
 * name is dropped, and a name with no case is logged through the shared logger as a warning. The
 * sender argument is never read, so any object raising one of these names gets the same treatment.
 */
using System.ComponentModel;

namespace Balancer {
  public partial class LegacyViewModel: LamdaExpressionINotifyPropertyChanged, System.IDisposable
  {
    #region handling MODEL events

    /// <summary>
    /// Maps VFD property names to the view-model properties computed from them. The match is an
    /// exact, case-sensitive string comparison, so renaming a property on the VFD side sends it to
    /// the warning branch instead.
    /// </summary>
    private void VFDPropertyChangedHandler(object sender, PropertyChangedEventArgs e) {
      // A null name means all properties changed under the INotifyPropertyChanged convention, but
      // here it is ignored, so no view-model property is refreshed.
      if (e.PropertyName == null) return;

      switch(e.PropertyName) {
        // These default-value names are matched explicitly so they break out silently instead of
        // reaching the warning in the default branch.
        case "MotorRunningDefault":
        case "MotorForwardDefault":
        case "VFDOutputPercentDefault":
        case "MaxVFDOutputRPMDefault":
          // HARD-WARE INITIALIZATION EVENT
          break;

        case "MaxVFDOutputRPM":
          NotifyPropertyChanged(() => MaxVFDOutputPartRPM);
          break;

        // A direction change raises the boolean, its text form and both radio-button states, so
        // the Forward and Reverse buttons flip together.
        case "MotorForward":
          NotifyPropertyChanged(() => VMVFDMotorForward);
          NotifyPropertyChanged(() => VMVFDMotorDirectionString);
          NotifyPropertyChanged(() => VMVFDMotorForwardChecked);
          NotifyPropertyChanged(() => VMVFDMotorReverseChecked);
          break;

        // The run state is fanned out the same way as direction: the boolean, its text and both
        // the Run and Stop checked states.
        case "MotorRunning":
          NotifyPropertyChanged(() => VMVFDMotorRunning);
          NotifyPropertyChanged(() => VMVFDMotorStateString);
          NotifyPropertyChanged(() => VMVFDMotorRunChecked);
          NotifyPropertyChanged(() => VMVFDMotorStopChecked);
          break;

        case "VFDOutputPercent":
          NotifyPropertyChanged(() => VMVFDOutputLevel);
          break;

        // Any name not listed above ends up here, including new VFD properties, so adding a VFD
        // property needs a case before views bound to it will refresh.
        default:
          // FURTHER DISAMBIGUATION OF FILTERED EVENT NAMES, IF EVER NEEDED
          logger.Warn("UNHANDLED VM VFD {0} event.", e.PropertyName);
          break;
      }
    }


    /// <summary>
    /// Handles the model's events, where one change usually feeds many gauge and text properties.
    /// Each list below names every view-model property that reads that model value.
    /// </summary>
    private void MODELPropertyChangedHandler(object sender, PropertyChangedEventArgs e) {

      logger.Trace("MODEL PC handler got event = {0}", e == null ? null : e.PropertyName);

      if (e.PropertyName == null) return;

      switch (e.PropertyName) {
        // These names are known and deliberately ignored, and they are logged at trace level
        // rather than warn so they do not look like gaps.
        case "TickTimerRevsToGet":
        case "SensorOffsetCalibrationSamplesToGet":
          // INTENTIONALLY UNHANDLED EVENTS
          logger.Trace("intentionally unhandled VM Model {0} event.", e.PropertyName);
          break;

        // A resolution change alters how a position converts to degrees, so every angle view of
        // the part is raised: the number, the string and both gauge angles.
        case "PartPositionResolution":
          NotifyPropertyChanged(() => VMPartPositionResolution);
          NotifyPropertyChanged(() => VMPartAngleDegrees);
          NotifyPropertyChanged(() => VMPartAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugePartAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeRotatingDialPartAngleDegrees);
          break;

        // Initialization gates the user controls and zeroing of the part angle, so those enabled
        // states are raised along with the not-initialized flag.
        case "DAQHardwareInitialized":
          NotifyPropertyChanged(() => VMDAQHardwareNotInitialized);
          NotifyPropertyChanged(() => VMUserControlsEnabled);
          NotifyPropertyChanged(() => VMCanZeroPartAngle);
          break;

        case "DAQPolling":
          NotifyPropertyChanged(() => VMTESTDAQPolling);
          break;

        case "TickDAQPollInputsLogging":
          NotifyPropertyChanged(() => VMDAQPollInputsLogging);
          break;


        // Toggling add or remove mass for the left couple changes the mass angle, its string, the
        // gauge markers for sectors N and N+1, and the pointer opacity. The right-couple case that
        // follows mirrors this list one for one.
        case "LeftCoupleAddMass":
          NotifyPropertyChanged(() => VMLeftCoupleAddMass);
          NotifyPropertyChanged(() => VMLeftCoupleAddMassChecked);
          NotifyPropertyChanged(() => VMLeftCoupleRemoveMassChecked);
          NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegrees);
          NotifyPropertyChanged(() => VMLeftCoupleMassAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugeLeftCoupleMassMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
          NotifyPropertyChanged(() => VMLeftCoupleGaugePartAnglePointerOpacity);
          break;

        case "RightCoupleAddMass":
          NotifyPropertyChanged(() => VMRightCoupleAddMass);
          NotifyPropertyChanged(() => VMRightCoupleAddMassChecked);
          NotifyPropertyChanged(() => VMRightCoupleRemoveMassChecked);
          NotifyPropertyChanged(() => VMRightCoupleMassAngleDegrees);
          NotifyPropertyChanged(() => VMRightCoupleMassAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugeRightCoupleMassMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees);
          NotifyPropertyChanged(() => VMRightCoupleGaugePartAnglePointerOpacity); 
          break;

        // The left-plane case adds the mode name and the pointer color to the couple pattern. If a
        // plane-dependent property is added, it must be added here and in the right-plane case.
        case "LeftPlaneProBalAddMass":
          NotifyPropertyChanged(() => VMLeftPlaneAddMass);
          NotifyPropertyChanged(() => VMLeftPlaneMassModeName);
          NotifyPropertyChanged(() => VMLeftPlaneProBalAddMass);
          NotifyPropertyChanged(() => VMLeftPlaneProBalAddMassChecked);
          NotifyPropertyChanged(() => VMLeftPlaneProBalRemoveMassChecked);
          NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegrees);
          NotifyPropertyChanged(() => VMLeftPlaneMassAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugeLeftPlaneMassMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
          NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerOpacity);
          NotifyPropertyChanged(() => VMLeftPlaneGaugePartAnglePointerColor);
          break;

        case "RightPlaneProBalAddMass":
          NotifyPropertyChanged(() => VMRightPlaneAddMass);
          NotifyPropertyChanged(() => VMRightPlaneMassModeName);
          NotifyPropertyChanged(() => VMRightPlaneProBalAddMass);
          NotifyPropertyChanged(() => VMRightPlaneProBalAddMassChecked);
          NotifyPropertyChanged(() => VMRightPlaneProBalRemoveMassChecked);
          NotifyPropertyChanged(() => VMRightPlaneMassAngleDegrees);
          NotifyPropertyChanged(() => VMRightPlaneMassAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugeRightPlaneMassMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
          NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerOpacity);
          NotifyPropertyChanged(() => VMRightPlaneGaugePartAnglePointerColor);
          break;

        // Static unbalance raises both the balance and the unbalance marker angles and both
        // pointer opacities, because one add/remove flag drives both gauges.
        case "StaticUnbalanceProBalAddMass":
          NotifyPropertyChanged(() => VMStaticUnbalanceAddMass);
          NotifyPropertyChanged(() => VMStaticUnbalanceMassModeName);
          NotifyPropertyChanged(() => VMGaugeStaticBalanceMassMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeStaticUnbalanceMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegrees);
          NotifyPropertyChanged(() => VMProBalStaticUnbalanceMassAngleDegreesString);
          NotifyPropertyChanged(() => VMGaugeProBalStaticUnbalanceMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees);
          NotifyPropertyChanged(() => VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees);
          NotifyPropertyChanged(() => VMStaticUnbalanceGaugePartAnglePointerOpacity);
          NotifyPropertyChanged(() => VMStaticBalanceGaugePartAnglePointerOpacity);
          break;

        default:
          // FURTHER DISAMBIGUATION OF FILTERED EVENT NAMES, IF EVER NEEDED
          logger.Warn("UNHANDLED VM Model {0} event.", e.PropertyName);
          break;
      }
    }


    /// <summary>
    /// Handles the part's events. Each descriptive text field maps one to one onto its view-model
    /// property.
    /// </summary>
    private void PARTPropertyChangedHandler(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName == null) return;

      switch (e.PropertyName) {
        // The view-model properties that depend on the resolution are raised in the model
        // handler's case for this name, so here it only breaks to avoid the warning.
        case "PartPositionResolution":
          // handled above
          break;
        case "PartName":
          NotifyPropertyChanged(() => VMPartName);
          break;
        case "PartDescription":
          NotifyPropertyChanged(() => VMPartDescription);
          break;
        case "PartJobName":
          NotifyPropertyChanged(() => VMPartJobName);
          break;
        case "PartJobCustomerName":
          NotifyPropertyChanged(() => VMPartJobCustomerName);
          break;
        // A part RPM change also refreshes the test encoder RPM readout.
        case "RPM":
          NotifyPropertyChanged(() => VMPartRPM);
          NotifyPropertyChanged(() => VMTESTEncoderRPM);
          break;

        default:
          // FURTHER DISAMBIGUATION OF FILTERED EVENT NAMES, IF EVER NEEDED
          logger.Warn("UNHANDLED VM Part {0} event.", e.PropertyName);
          break;
      }
    }


    /// <summary>
    /// Handles the machine's events, which at present cover the operator name and the maximum part
    /// radius.
    /// </summary>
    private void MACHINEPropertyChangedHandler(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName == null) return;

      switch (e.PropertyName) {
        case "BalancerOperatorName":
          NotifyPropertyChanged(() => VMBalancerOperatorName);
          break;

        case "MaxPartRadius":
          NotifyPropertyChanged(() => VMMaxPartRadius);
          break;

        default:
          // FURTHER DISAMBIGUATION OF FILTERED EVENT NAMES, IF EVER NEEDED
          logger.Warn("UNHANDLED VM Machine {0} event.", e.PropertyName);
          break;
      }
    }

    #endregion
  }
}
