/*
 * Turns the balance calculation's model values into the gauge angles, opacities, magnitudes and
 * unit strings that the balancer screens bind to, and writes the tolerance, radius, rotor and part
 * fields back into the model. Getters read MODEL.MEAS.BalCalc, MODEL.PART and MODEL.MACHINE on
 * every call and keep no cached state, so each read reflects the latest measurement. Values move
 * between model units and the chosen view units through ViewModel.ViewUnits. Setters validate
 * first; when a validator throws, they restore the model value read before the attempt. After a
 * successful write, a setter raises a change notification for its own property only.
 */
using System;
using System.Windows;
using System.Diagnostics;
using CellChangedEventActionType = ActiproSoftware.Windows.Controls.DataGrid.DataGridEventActionType;
using System.Xml.Serialization;
using System.IO;
using NLog;
using NlogViewer;
using ActiproSoftware.Windows.Controls.Docking;

using System.Windows.Threading;
using MathNet.Numerics.LinearAlgebra;
using System.Xml.Xsl;
using Balancer;
using System.Windows.Forms;
using System.Windows.Resources;
using ZMQ;
using ActiproSoftware.Windows.Controls.Gauge;
using ActiproSoftware.Windows.Controls;
using ActiproSoftware.Windows.Controls.DataGrid;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;
using SearchOption = System.IO.SearchOption;

using System.IO.Compression;

namespace Balancer
{
	public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
	{
    #region Properties

		/// <summary>
		/// The part-pointer opacity has three outcomes. Above the RPM threshold it is always 0. At
		/// or below the threshold it is 0 unless the measurement data is usable, and then it comes
		/// from how far the left sensor force angle is from the part angle. At exactly the
		/// threshold RPM the fade still applies, because the test here is a strict greater-than.
		/// </summary>
		public double VMLeftSensorGaugePartAnglePointerOpacity
		{
			get
			{
				if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
					return 0;									//	we don't want to show 'fading' part pointer and force the part pointer to never disappear in order to use pulse pointer at the part angle instead
				else if (MODEL.MEAS.MeasurementDataOKForCalcs)			//	linear function to create opacity having a max value at the position of the part and a min value after 30 degrees off
					return PointerOpacityFromAngleDelta(VMLeftSensorVectorBitForceAngleDegrees, VMPartAngleDegrees);
				else 
					return 0;
			}
		}
		/// <summary>
		/// Mirrors the left-sensor opacity, but uses the right sensor force angle.
		/// </summary>
		public double VMRightSensorGaugePartAnglePointerOpacity
		{
			get
			{
				if (MODEL.PART.RPM > ShowAngleBelowRPMThreshold)
					return 0;									//	we don't want to show 'fading' part pointer and force the part pointer to never disappear in order to use pulse pointer at the part angle instead
				else if (MODEL.MEAS.MeasurementDataOKForCalcs)			//	linear function to create opacity having a max value at the position of the part and a min value after 30 degrees off
					return PointerOpacityFromAngleDelta(VMRightSensorVectorBitForceAngleDegrees, VMPartAngleDegrees);
				else 
					return 0;
			}
		}

    /// <summary>
    /// The gauge scale is turned by 180, so every gauge angle adds 180 and wraps by FullTurnDegrees. At
    /// or above 30 RPM the fixed 180 puts the part pointer where a part angle of 0 would sit.
    /// </summary>
    public double VMGaugePartAngleDegrees
    {
      get
      {
        // This test is a strict less-than, while the opacity properties use a strict greater-than.
        // At exactly the threshold RPM the pointer therefore stands at the fixed 180 while its
        // opacity can still be above zero.
        if (MODEL.PART.RPM < ShowAngleBelowRPMThreshold)
          return (VMPartAngleDegrees + 180) % FullTurnDegrees;
        else
          return 180;
      }
    }

    /// <summary>
    /// Every gauge marker uses the same pattern: add the 180 scale turn, then wrap once with %. If
    /// FullTurnDegrees is 360, an angle of 270 gives 450 % 360 = 90, and -30 gives 150. An input
    /// below -180 stays negative after the single wrap.
    /// </summary>
    public double VMGaugeLeftSensorMarkerAngleDegrees
    {
      get
      {
        return (VMLeftSensorVectorBitForceAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeRightSensorMarkerAngleDegrees
    {
      get
      {
        return (VMRightSensorVectorBitForceAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeUnbalanceMomentMarkerAngleDegrees
    {
      get
      {
        return (VMUnbalanceMomentAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    /// <summary>
    /// The angle read here already carries the add-mass 180 flip from
    /// VMProBalStaticUnbalanceMassAngleDegrees, so with add-mass on the marker is turned twice:
    /// once for the mass and once for the gauge scale.
    /// </summary>
    public double VMGaugeProBalStaticUnbalanceMarkerAngleDegrees
    {
      get
      {
        return (VMProBalStaticUnbalanceMassAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeStaticUnbalanceMarkerAngleDegrees
    {
      get
      {
        return (VMStaticUnbalanceMassAngleDegrees + 180) % FullTurnDegrees;
      }
    }

    /// <summary>
    /// Returns the plane mass angle unchanged. The matching VMGauge property adds the scale turn,
    /// so bindings that need the raw angle and bindings that need the gauge angle each have their
    /// own property.
    /// </summary>
    public double VMLeftPlaneMassMarkerAngleDegrees
		{
			get
			{
				return VMLeftPlaneMassAngleDegrees;
			}
		}
    public double VMGaugeLeftPlaneMassMarkerAngleDegrees
		{
			get
			{
				return (VMLeftPlaneMassMarkerAngleDegrees + 180) % FullTurnDegrees;
			}
		}
    public double VMGaugeLeftPlaneMassNeedleAngleDegrees
    {
      get
      {
        // Needles take no 180 shift, unlike the markers. In C# the % operator keeps the sign of
        // the left side, so a negative model angle stays negative here: -30 % FullTurnDegrees is -30.
        return MODEL.MEAS.BalCalc.LeftPlaneMassVector.AngleDegrees % FullTurnDegrees;
      }
    }
    public double VMGaugeRightPlaneMassNeedleAngleDegrees
    {
      get
      {
        return MODEL.MEAS.BalCalc.RightPlaneMassVector.AngleDegrees % FullTurnDegrees;
      }
    }
    public double VMGaugeStaticBalanceMassNeedleAngleDegrees
    {
      get
      {
        return MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees % FullTurnDegrees;
      }
    }
    /// <summary>
    /// Like the mass needles, the predicted-unbalance needles read AngleDegrees straight from the
    /// model vectors, with no NaN guard and no view-unit conversion. A NaN model angle therefore
    /// reaches the gauge as NaN.
    /// </summary>
    public double VMGaugeLeftPlanePredictedUBNeedleAngleDegrees
    {
      get
      {
        return MODEL.MEAS.BalCalc.LeftPlanePredictedUBMomentVector.AngleDegrees % FullTurnDegrees;
      }
    }
    public double VMGaugeRightPlanePredictedUBNeedleAngleDegrees
    {
      get
      {
        return MODEL.MEAS.BalCalc.RightPlanePredictedUBMomentVector.AngleDegrees % FullTurnDegrees;
      }
    }
    public double VMGaugeStaticBalancePredictedUBNeedleAngleDegrees
    {
      get
      {
        return MODEL.MEAS.BalCalc.StaticBalancePredictedUBMomentVector.AngleDegrees % FullTurnDegrees;
      }
    }
    public double VMRightPlaneMassMarkerAngleDegrees
		{
			get
			{
				return VMRightPlaneMassAngleDegrees;
			}
		}
    public double VMGaugeRightPlaneMassMarkerAngleDegrees
		{
			get
			{
				return (VMRightPlaneMassMarkerAngleDegrees + 180) % FullTurnDegrees;
			}
		}

    public double VMStaticBalanceMassMarkerAngleDegrees
		{
			get
			{
				return VMStaticBalanceMassAngleDegrees;
			}
		}
    public double VMGaugeStaticBalanceMassMarkerAngleDegrees
		{
			get
			{
				return (VMStaticBalanceMassMarkerAngleDegrees + 180) % FullTurnDegrees;
			}
		}

    public double VMLeftCoupleMassMarkerAngleDegrees
    {
      get
      {
        return VMLeftCoupleMassAngleDegrees;
      }
    }
    public double VMGaugeLeftCoupleMassMarkerAngleDegrees
    {
      get
      {
        return (VMLeftCoupleMassMarkerAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMRightCoupleMassMarkerAngleDegrees
    {
      get
      {
        return VMRightCoupleMassAngleDegrees;
      }
    }
    public double VMGaugeRightCoupleMassMarkerAngleDegrees
     {
       get
       {
         return (VMRightCoupleMassMarkerAngleDegrees + 180) % FullTurnDegrees;
       }
     }
    /// <summary>
    /// The sectorized angle getters turn NaN into 0. A sector vector with no angle therefore puts
    /// this marker at the 180 position rather than passing NaN to the gauge.
    /// </summary>
    public double VMGaugeLeftPlaneProBalSectorizedMassVectorNMarkerAngleDegrees
    {
      get
      {

        return (VMLeftPlaneProBalSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeRightPlaneProBalSectorizedMassVectorNMarkerAngleDegrees
    {
      get
      {
        return (VMRightPlaneProBalSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeLeftCoupleSectorizedMassVectorNMarkerAngleDegrees
    {
      get
      {
        return (VMLeftCoupleSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeRightCoupleSectorizedMassVectorNMarkerAngleDegrees
    {
      get
      {
        return (VMRightCoupleSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeStaticUnbalanceProBalSectorizedMassVectorNMarkerAngleDegrees
    {
      get
      {
        return (VMStaticUnbalanceProBalSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees;
      }
    }
    /// <summary>
    /// The N+1 markers apply the same turn to the neighbouring sector, so the gauge can show both
    /// sector positions that bracket the computed mass.
    /// </summary>
    public double VMGaugeLeftPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees
    {
      get
      {

        return (VMLeftPlaneProBalSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeRightPlaneProBalSectorizedMassVectorNPlus1MarkerAngleDegrees
    {
      get
      {
        return (VMRightPlaneProBalSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees
    {
      get
      {
        return (VMLeftCoupleSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees
    {
      get
      {
        return (VMRightCoupleSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees;
      }
    }
    public double VMGaugeStaticUnbalanceProBalSectorizedMassVectorNPlus1MarkerAngleDegrees
    {
      get
      {
        return (VMStaticUnbalanceProBalSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees;
      }
    }

    /// <summary>
    /// Returns the model magnitude without ViewUnits conversion, unlike the mass magnitudes below.
    /// Use VMUnbalanceMomentMagnitudeUnitsString when the view unit matters.
    /// </summary>
    public double VMUnbalanceMomentMagnitude
    {
      get { return MODEL.MEAS.BalCalc.UnbalanceMomentVector.Magnitude; }
    }

    public string VMUnbalanceMomentMagnitudeUnitsString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.UnbalanceMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit, 2);
      }
    }

    public string VMUnbalanceMomentAngleDegreesString
    {
      get { return string.Format("{0:F0} °", VMUnbalanceMomentAngleDegrees); }
    }

    public double VMUnbalanceMomentAngleDegrees
    {
      get
      {
        // Reads Angle rather than AngleDegrees and converts it with the angle view unit. A NaN
        // angle, as when no usable vector exists, is shown as 0.
        var a = MODEL.MEAS.BalCalc.UnbalanceMomentVector.Angle;
        return double.IsNaN(a) ? 0 : ViewModel.ViewUnits.ToView(a, units.AngleViewUnit);
      }
    }

    public double VMStaticUnbalanceMassMagnitude
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit); }
    }

    public string VMStaticUnbalanceProbalMassMagnitudeUnitsString
    {
      get
      {
        // With sector quantization off, shows the continuous static mass. With it on, shows
        // whichever of the two sector masses has its angle nearer the part angle; on a tie, N wins
        // through the <=. This is the same choice VMProBalStaticUnbalanceMassAngleDegrees makes,
        // so the shown mass and angle belong to the same sector vector.
        if (!VMStaticUnbalanceProBalSectorQuantizationOn)
          return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
        else if (DeltaAngle(this.VMPartAngleDegrees, MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.AngleDegrees) <= DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.AngleDegrees))
          return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
        else
          return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
      }
    }


    public string VMProBalStaticUnbalanceMassAngleDegreesString
    {
      get { return string.Format("{0:F0} °", VMProBalStaticUnbalanceMassAngleDegrees); }
    }
    public string VMStaticUnbalanceMassAngleDegreesString
    {
      get { return string.Format("{0:F0} °", VMStaticUnbalanceMassAngleDegrees); }
    }
    public double VMProBalStaticUnbalanceMassAngleDegrees
    {
      get
      {
        // The NaN check reads the continuous static vector even when quantization is on. A NaN
        // there gives 0 before either sector vector is looked at.
        if (double.IsNaN(MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees))
          return 0;
        else
        {
          double ret;
          //angle is set to the sectorized value closest to the part angle
          if (!VMStaticUnbalanceProBalSectorQuantizationOn)
            ret = MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees;
          else
          {
            double a = MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.AngleDegrees;
            double b = MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.AngleDegrees;
            // Picks the sector vector nearest the part angle as the operator turns the part. For
            // example, with the part at 95, a = 90 and b = 120, the deltas are 5 and 25, so a is
            // used.
            if (DeltaAngle(VMPartAngleDegrees, a) <= DeltaAngle(VMPartAngleDegrees, b))
              ret = a % FullTurnDegrees;
            else
              ret = b % FullTurnDegrees;
          }
          // The 180 flip moves the shown position from where the unbalance sits to where mass is
          // added opposite it. It is skipped when the view-unit static mass is exactly 0, so a
          // zero vector keeps its angle.
          if (VMStaticUnbalanceAddMass && !(VMStaticUnbalanceMassMagnitude == 0))//adjust only if stat unbalance
          {
            ret += 180;
          }
          // Wraps once more after the optional flip. If FullTurnDegrees is 360, b = 300 with
          // add-mass on gives 480 % 360 = 120.
          ret = ret % FullTurnDegrees;
          return ret;
        }
      }
    }

    public double VMStaticUnbalanceMassAngleDegrees
    {
      get
      {
        if (double.IsNaN(MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees))
          return 0;
        else
        {
          double ret = MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees;
          // Same flip-and-wrap rule as the sectorized angle above, applied to the continuous
          // static vector without any sector choice.
          if (VMStaticUnbalanceAddMass && !(VMStaticUnbalanceMassMagnitude == 0))//adjust only if stat unbalance
          {
            ret += 180;
          }
          ret = ret % FullTurnDegrees;
          return ret;
        }
      }
    }

    public string VMStaticUnbalanceCorrectionRadiusString
    {
      get
      {
        // "N2" formats with two decimals and group separators in the current culture.
        return VMStaticUnbalanceCorrectionRadius.ToString("N2");
      }
    }

    public double VMStaticUnbalanceCorrectionRadius
    {
      get
      {
        return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue, units.LengthViewUnit);
      }
      set
      {
        // The previous model value is captured before validation so the catch block can put it
        // back if any validator throws.
        double previousValue = MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue;
        try
        {
          ValidateIsNotNull(value, "input value can not be empty");
          ValidateIsPositive(value, "Correction Radius must be positive");
          //Check that data has changed before it will propagate changes
          if (value != previousValue)
          {
            ValidateIsNotNull(value, "Radius value is mandatory.");
            ValidateIsPositive(value, "Radius must be a positive value.");
            // Besides being positive, the radius must be at least 0.001 once converted to model
            // units. The error text states that limit in the current length view unit.
            ValidateGreaterThanOrEqualToValue(ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit), 0.001d, "CorrectionRadius must be >= " + ViewModel.ViewUnits.ToString(0.001d, units.LengthViewUnit, 2));
            // A new Length object is stored on success. The failure path instead writes
            // ModelUnitsValue back onto the object already held by the model.
            MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius = new PhysicsUnits.Length { ModelUnitsValue = (ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit)) };
                      
            logger.Trace("StaticBalanceCorrectionRadius set = {0}", ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue, units.LengthViewUnit, 2));

            // Notification is raised only after a real change. An unchanged value, or a value
            // refused by a validator, raises nothing.
            NotifyPropertyChanged(() => VMStaticUnbalanceCorrectionRadius);
          }
        }
        catch (Exception)
        {
          MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue = previousValue;
        }

      }
    }

    public double VMRotorMassMagnitude
    {
      // Rotor mass uses its own selectable input unit rather than units.MassViewUnit. The same
      // stored model mass therefore reads differently after VMRotorMassInputUnit changes.
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RotorMassMagnitude, MODEL.MEAS.BalCalc.RotorMassInputUnit); }
      set
      {
        double previousValue = MODEL.MEAS.BalCalc.RotorMassMagnitude;
        try
        {
          ValidateIsNotNull(value, "Input value can not not be empty");
          ValidateIsPositive(value, "Rotor Mass input value must be positive");
          // Converts with the input unit that is current at the time of the set. The value must be
          // positive, or the catch restores the earlier mass.
          MODEL.MEAS.BalCalc.RotorMassMagnitude = ViewModel.ViewUnits.ToModel(value, MODEL.MEAS.BalCalc.RotorMassInputUnit);
          NotifyPropertyChanged(() => VMRotorMassMagnitude);
        }
        catch (Exception)
        {
          MODEL.MEAS.BalCalc.RotorMassMagnitude = previousValue;
        }

      }
    }
    /// <summary>
    /// Changing the unit leaves the stored model mass alone and raises a notification only for this
    /// property.
    /// </summary>
    public ZALTEMEX.Quantities.MassUnit VMRotorMassInputUnit
    {
      get { return MODEL.MEAS.BalCalc.RotorMassInputUnit; }
      set
      {
        MODEL.MEAS.BalCalc.RotorMassInputUnit = value;
        NotifyPropertyChanged(() => VMRotorMassInputUnit);
      }
    }
    public RotorGrades VMRotorGrade
    {
      get { return MODEL.MEAS.BalCalc.RotorGrade; }
      set
      {
        MODEL.MEAS.BalCalc.RotorGrade = value;
        NotifyPropertyChanged(() => VMRotorGrade);
      }
    }
    public int VMRotorServiceMaxRPM
    {
      // Convert.ToInt32 rounds the stored double to the nearest integer, with halves going to the
      // even neighbour, so 2.5 shows as 2.
      get { return Convert.ToInt32(MODEL.MEAS.BalCalc.RotorServiceMaxRPM); }
      set
      {
        double previousValue = MODEL.MEAS.BalCalc.RotorServiceMaxRPM;
        try
        {
          ValidateIsNotNull(value, "Input value can not not be empty");
          // Values below 10 RPM throw here and the previous stored RPM is kept.
          ValidateGreaterThanOrEqualToValue(value, 10d, "Rotor Service Max RPM value must be at least " + 10d + " RPM");
          MODEL.MEAS.BalCalc.RotorServiceMaxRPM = value;
          NotifyPropertyChanged(() => VMRotorServiceMaxRPM);
        }
        catch (Exception)
        {
          MODEL.MEAS.BalCalc.RotorServiceMaxRPM = previousValue;
        }

      }
    }
    public CMPositions VMCenterMassPositionType
    {
      get { return MODEL.MEAS.BalCalc.CMPositionType; }
      set
      {
        MODEL.MEAS.BalCalc.CMPositionType = value;
        NotifyPropertyChanged(() => VMCenterMassPositionType);
      }
    }
    public double VMCenterMassOffsetFromLeftTolerancePlane
    {
      get { return MODEL.MEAS.BalCalc.CMOffsetFromLeftTolerancePlaneViewUnitsValue; }
      set
      {
        // The getter and setter use the view-units property, but the rollback saves and restores
        // the model-units property. The restore therefore does not depend on which view unit is
        // active.
        double previousValue = MODEL.MEAS.BalCalc.CMOffsetFromLeftTolerancePlane;
        try
        {
          ValidateIsNotNull(value, "Input value can not be empty");
          MODEL.MEAS.BalCalc.CMOffsetFromLeftTolerancePlaneViewUnitsValue = value;
          NotifyPropertyChanged(() => VMCenterMassOffsetFromLeftTolerancePlane);
        }
        catch (Exception)
        {
          MODEL.MEAS.BalCalc.CMOffsetFromLeftTolerancePlane = previousValue;
        }
      }
    }
    public double VMStaticUnbalanceToleranceMoment
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticUnbalanceTolerance, units.MomentViewUnit); }
      set
      {
        // No validation: any value, including zero or a negative one, is converted and stored.
        MODEL.MEAS.BalCalc.StaticUnbalanceTolerance = ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
        NotifyPropertyChanged("VMStaticUnbalanceToleranceMoment");
      }
    }
    public string VMStaticUnbalanceToleranceMomentViewUnitsString
    {
      get
      {
        return String.Format("{0:N2} {1}", VMStaticUnbalanceToleranceMoment, ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit));
      }
    }

    public double VMStaticUnbalanceToleranceMass
    {
      get
      {
        // Both operands are in view units, so the result is moment per length in those units. For
        // example, moment 10 over radius 2 gives 5. A zero radius does not throw, because double
        // division yields Infinity or NaN.
        return VMStaticUnbalanceToleranceMoment / VMStaticUnbalanceCorrectionRadius;
      }
      set
      {

        // Mass is not stored. Setting it writes moment = mass × radius through the moment setter,
        // which also raises the moment notification before this one. For example, 5 with radius 2
        // stores 10.
        VMStaticUnbalanceToleranceMoment = value * VMStaticUnbalanceCorrectionRadius;

        NotifyPropertyChanged("VMStaticUnbalanceToleranceMass");
      }
    }
    public string VMStaticUnbalanceToleranceMassString
    {
      get
      {
        return VMStaticUnbalanceToleranceMass.ToString("N2");
      }
      set
      {
        // double.Parse uses the current culture and throws on empty or malformed text. No catch
        // exists here, so the exception leaves this setter.
        VMStaticUnbalanceToleranceMass=double.Parse(value);
        NotifyPropertyChanged("VMStaticUnbalanceToleranceMassString");
      }
    }

    public string VMStaticUnbalanceToleranceMassUnitsString
    {
      get {
        double modelMoment = MODEL.MEAS.BalCalc.StaticUnbalanceTolerance;
        double modelCorRadius = MODEL.MEAS.BalCalc.StaticUnbalanceCorrectionRadius.ModelUnitsValue;
        // Divides in model units and converts only the quotient. VMStaticUnbalanceToleranceMass
        // instead divides values that are already in view units.
        return ViewModel.ViewUnits.ToString((modelMoment / modelCorRadius), units.MassViewUnit, 2);
      }
    }


    /// <summary>
    /// Same moment-over-radius relation as the static tolerance mass, using the left plane's
    /// tolerance moment and correction radius. The setter likewise stores only the moment.
    /// </summary>
    public double VMLeftUnbalanceToleranceMass
    {
      get
      {
        return VMLeftTolerancePlaneUnbalanceToleranceMoment / VMLeftPlaneCorrectionRadius;
      }
      set
      {

        VMLeftTolerancePlaneUnbalanceToleranceMoment = value * VMLeftPlaneCorrectionRadius;

        NotifyPropertyChanged("VMLeftUnbalanceToleranceMass");
      }
    }

    public string VMLeftUnbalanceToleranceMassString
    {
      get
      {
        return VMLeftUnbalanceToleranceMass.ToString("N2");
      }
      set
      {
        VMLeftUnbalanceToleranceMass = double.Parse(value);
        NotifyPropertyChanged("VMLeftUnbalanceToleranceMassString");
      }
    }
    /// <summary>
    /// Right-plane counterpart of the left tolerance mass, with the same divide-on-read and
    /// multiply-on-write rule.
    /// </summary>
    public double VMRightUnbalanceToleranceMass
    {
      get
      {
        return VMRightTolerancePlaneUnbalanceToleranceMoment / VMRightPlaneCorrectionRadius;
      }
      set
      {

        VMRightTolerancePlaneUnbalanceToleranceMoment = value * VMRightPlaneCorrectionRadius;

        NotifyPropertyChanged("VMRightUnbalanceToleranceMass");
      }
    }

    public string VMRightUnbalanceToleranceMassString
    {
      get
      {
        return VMRightUnbalanceToleranceMass.ToString("N2");
      }
      set
      {
        VMRightUnbalanceToleranceMass = double.Parse(value);
        NotifyPropertyChanged("VMRightUnbalanceToleranceMassString");
      }
    }
    public double VMLeftTolerancePlaneUnbalanceToleranceMoment
    {
      // Converted to and from the moment view unit on every access; the model always holds model
      // units.
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftTolerancePlaneUnbalanceTolerance, units.MomentViewUnit); }
      set
      {
        MODEL.MEAS.BalCalc.LeftTolerancePlaneUnbalanceTolerance = ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
        NotifyPropertyChanged("VMLeftTolerancePlaneUnbalanceToleranceMoment");
      }
    }
    public string VMLeftTolerancePlaneUnbalanceToleranceMomentViewUnitsString
    {
      get
      {
        return String.Format("{0:N2} {1}", VMLeftTolerancePlaneUnbalanceToleranceMoment, ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit));
      }
    }
    public double VMRightTolerancePlaneUnbalanceToleranceMoment
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightTolerancePlaneUnbalanceTolerance, units.MomentViewUnit); }
      set
      {
        MODEL.MEAS.BalCalc.RightTolerancePlaneUnbalanceTolerance = ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
        NotifyPropertyChanged("VMRightTolerancePlaneUnbalanceToleranceMoment");
      }
    }
    public string VMRightTolerancePlaneUnbalanceToleranceMomentViewUnitsString
    {
      get
      {
        return String.Format("{0:N2} {1}", VMRightTolerancePlaneUnbalanceToleranceMoment, ViewModel.ViewUnits.GetSymbol(units.MomentViewUnit));
      }
    }

    /// <summary>
    /// The within-tolerance flags are computed in the model. These getters pass them through
    /// unchanged and raise no notifications of their own.
    /// </summary>
    public bool VMStaticUnbalanceWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.StaticUnbalanceWithinTolerance; }
    }
    /// <summary>
    /// The tolerance-plane flags read the model's LeftSensor and RightSensor results.
    /// </summary>
    public bool VMLeftTolerancePlaneUnbalanceWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.LeftSensorUnbalanceWithinTolerance; }
    }
    public bool VMRightTolerancePlaneUnbalanceWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.RightSensorUnbalanceWithinTolerance; }
    }
    public bool VMLeftTolerancePlanePredictedUBWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.LeftSensorPredictedUBWithinTolerance; }
    }
    public bool VMRightTolerancePlanePredictedUBWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.RightSensorPredictedUBWithinTolerance; }
    }
    public bool VMStaticBalancePredictedUBWithinTolerance
    {
      get { return MODEL.MEAS.BalCalc.StaticBalancePredictedUBWithinTolerance; }
    }
    public string VMLeftSensorUnbalanceMomentString
    {
      get
      {
        // Formats the left tolerance-plane tolerance value in the moment view unit, to two
        // decimals.
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftTolerancePlaneUnbalanceTolerance, units.MomentViewUnit, 2);
      }
    }
    public string VMRightSensorUnbalanceMomentString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightTolerancePlaneUnbalanceTolerance, units.MomentViewUnit, 2);
      }
    }
    /// <summary>
    /// Part, job and operator text is stored as given, with no validation, and then notified.
    /// </summary>
    public string VMPartName
    {
      get { return MODEL.PART.PartName; }
      set
      {
        MODEL.PART.PartName = value;
        NotifyPropertyChanged(() => VMPartName);
      }
    }
    public string VMPartDescription
    {
      get { return MODEL.PART.PartDescription; }
      set
      {
        MODEL.PART.PartDescription = value;
        NotifyPropertyChanged(() => VMPartDescription);
      }
    }
    public string VMPartJobName
    {
      get { return MODEL.PART.PartJobName; }
      set
      {
        MODEL.PART.PartJobName = value;
        NotifyPropertyChanged(() => VMPartJobName);
      }
    }
    public string VMPartJobCustomerName
    {
      get { return MODEL.PART.PartJobCustomerName; }
      set
      {
        MODEL.PART.PartJobCustomerName = value;
        NotifyPropertyChanged(() => VMPartJobCustomerName);
      }
    }
    public string VMBalancerOperatorName
    {
      get { return MODEL.MACHINE.BalancerOperatorName; }
      set
      {
        MODEL.MACHINE.BalancerOperatorName = value;
        NotifyPropertyChanged(() => VMBalancerOperatorName);
      }
    }
    /// <summary>
    /// The largest part radius the machine takes, in the length view unit.
    /// </summary>
    public double VMMaxPartRadius
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MACHINE.MaxPartRadius.ModelUnitsValue, units.LengthViewUnit); }
      set
      {
        try
        {
          // Unlike the correction radius, this setter does no change check, so every accepted
          // value raises a notification.
          ValidateIsPositive(value, "Max part radius must be a positive value.");
          MODEL.MACHINE.MaxPartRadius = new PhysicsUnits.Length(ViewModel.ViewUnits.ToModel(value, units.LengthViewUnit));
          NotifyPropertyChanged(() => VMMaxPartRadius);
        }
        catch (Exception)
        {
          // The validator has logged why the value was refused; the model keeps its value.
        }
      }
    }

    /// <summary>
    /// Sector N and N+1 magnitudes are converted from model units into the mass view unit.
    /// </summary>
    public double VMLeftPlaneProBalSectorizedMassVectorNMagnitude
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit); }
    }
    public double VMLeftPlaneProBalSectorizedMassVectorNPlus1Magnitude
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit); }
    }
    public string VMLeftPlaneProBalSectorizedMassVectorNMagnitudeUnitsString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
      }
    }
    public string VMLeftPlaneProBalSectorizedMassVectorNPlus1MagnitudeUnitsString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
      }
    }
    /// <summary>
    /// As with the moment angle, NaN sector angles are reported as 0 after conversion to the angle
    /// view unit.
    /// </summary>
    public double VMLeftPlaneProBalSectorizedMassVectorNAngleDegrees
    {
      get
      {
        var a = MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.Angle;
        return double.IsNaN(a) ? 0 : ViewModel.ViewUnits.ToView(a, units.AngleViewUnit);
      }
    }
    public double VMLeftPlaneProBalSectorizedMassVectorNPlus1AngleDegrees
    {
      get
      {
        var a = MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.Angle;
        return double.IsNaN(a) ? 0 : ViewModel.ViewUnits.ToView(a, units.AngleViewUnit);
      }
    }
    /// <summary>
    /// The right-plane sector values read the RightPlaneProBal vectors, in the same way as the
    /// left-plane ones above.
    /// </summary>
    public double VMRightPlaneSectorizedMassVectorNMagnitude
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit); }
    }
    public double VMRightPlaneSectorizedMassVectorNPlus1Magnitude
    {
      get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit); }
    }
    public string VMRightPlaneSectorizedMassVectorNMagnitudeUnitsString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
      }
    }
    public string VMRightPlaneSectorizedMassVectorNPlus1MagnitudeUnitsString
    {
      get
      {
        return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
      }
    }
    public double VMRightPlaneProBalSectorizedMassVectorNAngleDegrees
    {
      get
      {
        var a = MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.Angle;
        return double.IsNaN(a) ? 0 : ViewModel.ViewUnits.ToView(a, units.AngleViewUnit);
      }
    }
    public double VMRightPlaneProBalSectorizedMassVectorNPlus1AngleDegrees
    {
      get
      {
        var a = MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.Angle;
        return double.IsNaN(a) ? 0 : ViewModel.ViewUnits.ToView(a, units.AngleViewUnit);
      }
    }
    #endregion
	}
}
