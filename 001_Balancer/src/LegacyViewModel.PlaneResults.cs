/*
 * Shows the balancing results held in MODEL.MEAS.BalCalc, plus the part angle, measurement status
 * and motor controls, as unit-converted numbers, formatted strings and angles in degrees. Every
 * getter reads the model again on each call and converts through ViewModel.ViewUnits, using the
 * mass, moment or angle view unit held in units; nothing is cached here. When a plane's or
 * couple's quantization flag is on, the magnitude string and the angle both pick sector vector N
 * or N+1 by comparing DeltaAngle from VMPartAngleDegrees. Add-mass mode then turns a nonzero
 * result by 180 degrees before wrapping by FullTurnDegrees. Setters write model or backing state
 * and raise NotifyPropertyChanged, and the motor setters also send commands to the DAQ outputs.
 */
using System;
using PhysicsUnits;
using System.Windows;


using Balancer.ViewModel;

namespace Balancer
{
     public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        #region Properties

        // proudct vector N and N+1
        public double VMRightPlaneSectorizedMassVectorNMarkerAngleDegrees
        {
            // The marker sits 180 degrees opposite the sector vector angle. FullTurnDegrees wraps the
            // sum back into range, so a change to FullTurnDegrees changes every marker and mass angle in
            // this class.
            get { return (VMRightPlaneProBalSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees; }
        }

        /// <summary>
        /// Uses the same opposite-side rule for the N+1 vector. For example, with a FullTurnDegrees
        /// of 360, an N+1 angle of 270 gives (270 + 180) % 360 = 90.
        /// </summary>
        public double VMRightPlaneSectorizedMassVectorNPlus1MarkerAngleDegrees
        {
            get { return (VMRightPlaneProBalSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees; }
        }


        /// <summary>
        /// Left couple sector vector N mass, converted from model units into the mass view unit
        /// chosen in units. It is read from BalCalc on every get, so it shows whatever the last
        /// calculation left there.
        /// </summary>
        public double VMLeftCoupleSectorizedMassVectorNMagnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        /// <summary>
        /// Same conversion as the N magnitude, applied to the N+1 sector vector of the left couple.
        /// </summary>
        public double VMLeftCoupleSectorizedMassVectorNPlus1Magnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        /// <summary>
        /// Same N mass as VMLeftCoupleSectorizedMassVectorNMagnitude, but rendered with its unit by
        /// ViewUnits.ToString. It passes 2 as the last argument, as every mass and moment string in
        /// this class does.
        /// </summary>
        public string VMLeftCoupleSectorizedMassVectorNMagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        public string VMLeftCoupleSectorizedMassVectorNPlus1MagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        /// <summary>
        /// A NaN angle from the model is returned as 0 before any conversion, so neither the view
        /// nor the marker angle built on this value ever gets NaN. Any other angle goes through
        /// ToView into the angle view unit.
        /// </summary>
        public double VMLeftCoupleSectorizedMassVectorNAngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        /// <summary>
        /// Same NaN guard and conversion as the N angle, applied to the N+1 vector.
        /// </summary>
        public double VMLeftCoupleSectorizedMassVectorNPlus1AngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        /// <summary>
        /// Built on the NaN-guarded angle above, so a NaN model angle puts this marker at 180 %
        /// FullTurnDegrees rather than NaN.
        /// </summary>
        public double VMLeftCoupleSectorizedMassVectorNMarkerAngleDegrees
        {
            get { return (VMLeftCoupleSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees; }
        }

        public double VMLeftCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees
        {
            get { return (VMLeftCoupleSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees; }
        }

        /// <summary>
        /// The right couple group repeats the left couple pattern for
        /// RightCoupleProBalSectorizedMassVectorN and N+1: converted magnitudes, strings with
        /// units, NaN-guarded angles, and markers 180 degrees opposite.
        /// </summary>
        public double VMRightCoupleSectorizedMassVectorNMagnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        public double VMRightCoupleSectorizedMassVectorNPlus1Magnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        public string VMRightCoupleSectorizedMassVectorNMagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        public string VMRightCoupleSectorizedMassVectorNPlus1MagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        /// <summary>
        /// Like the left couple angles, NaN becomes 0 here, and the marker getters below add 180 to
        /// this guarded value.
        /// </summary>
        public double VMRightCoupleSectorizedMassVectorNAngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        public double VMRightCoupleSectorizedMassVectorNPlus1AngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        public double VMRightCoupleSectorizedMassVectorNMarkerAngleDegrees
        {
            get { return (VMRightCoupleSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees; }
        }

        public double VMRightCoupleSectorizedMassVectorNPlus1MarkerAngleDegrees
        {
            get { return (VMRightCoupleSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees; }
        }

        /// <summary>
        /// The static unbalance group applies the same conversions to
        /// StaticUnbalanceProBalSectorizedMassVectorN and N+1. Its angle getters keep ProBal in
        /// their names, and the marker getters below read them by those names.
        /// </summary>
        public double VMStaticUnbalanceSectorizedMassVectorNMagnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        public double VMStaticUnbalanceSectorizedMassVectorNPlus1Magnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        public string VMStaticUnbalanceSectorizedMassVectorNMagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        public string VMStaticUnbalanceSectorizedMassVectorNPlus1MagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2); }
        }

        /// <summary>
        /// Returns 0 for a NaN model angle; otherwise the angle is converted into the angle view
        /// unit.
        /// </summary>
        public double VMStaticUnbalanceProBalSectorizedMassVectorNAngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorN.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        public double VMStaticUnbalanceProBalSectorizedMassVectorNPlus1AngleDegrees
        {
            get
            {
                double angle = MODEL.MEAS.BalCalc.StaticUnbalanceProBalSectorizedMassVectorNPlus1.Angle;
                if (double.IsNaN(angle))
                {
                    return 0;
                }
                else
                    return ViewModel.ViewUnits.ToView(angle, units.AngleViewUnit);
            }
        }

        /// <summary>
        /// The marker is the NaN-guarded static angle plus 180, wrapped by FullTurnDegrees.
        /// </summary>
        public double VMStaticUnbalanceSectorizedMassVectorNMarkerAngleDegrees
        {
            get { return (VMStaticUnbalanceProBalSectorizedMassVectorNAngleDegrees + 180) % FullTurnDegrees; }
        }

        public double VMStaticUnbalanceSectorizedMassVectorNPlus1MarkerAngleDegrees
        {
            get { return (VMStaticUnbalanceProBalSectorizedMassVectorNPlus1AngleDegrees + 180) % FullTurnDegrees; }
        }



      

       /// <summary>
       /// Magnitude of the unsectorized left plane vector. VMLeftPlaneMassAngleDegrees tests this
       /// value for zero to decide the add-mass flip, even when quantization shows a sector vector
       /// instead.
       /// </summary>
       public double VMLeftPlaneMassMagnitude
        {
            get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit); }
        }

        /// <summary>
        /// With quantization off, this shows the full LeftPlaneMassVector. With it on, it shows the
        /// mass of whichever sector vector has the smaller DeltaAngle from VMPartAngleDegrees, and
        /// a tie goes to N because of &lt;=. VMLeftPlaneMassAngleDegrees makes the same comparison,
        /// so the mass and the angle shown belong to the same vector as long as the part angle does
        /// not change between the two reads.
        /// </summary>
        public string VMLeftPlaneMassMagnitudeUnitsString
       {
           get 
           {
               if (VMLeftSectorQuantizationOn == false)
               {
                   string value = ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   return value;
               }
               else
               {
                   double d1 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.AngleDegrees);
                   double d2 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees);
                   
                   if (d1 <= d2)
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   else
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
               }
           }
       }

       /// <summary>
       /// F0 rounds to whole degrees, so 44.6 is shown as "45 °".
       /// </summary>
       public string VMLeftPlaneMassAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0} °", VMLeftPlaneMassAngleDegrees);
           }
       }

       /// <summary>
       /// Angle at which the left plane mass is shown, in degrees and wrapped by FullTurnDegrees.
       /// </summary>
       public double VMLeftPlaneMassAngleDegrees
       {
           get
           {
               // The NaN test reads the unsectorized vector even when a sector vector's angle is
               // used below. A NaN there returns 0 straight away and skips the add-mass flip.
               if (double.IsNaN(MODEL.MEAS.BalCalc.LeftPlaneMassVector.AngleDegrees))
                   return 0;

               double angle;

               if (VMLeftSectorQuantizationOn == false)
                   angle = MODEL.MEAS.BalCalc.LeftPlaneMassVector.AngleDegrees;
               else
               {
                   // The two candidate sector angles are compared against the part angle with the
                   // same rule as VMLeftPlaneMassMagnitudeUnitsString, so the tie again goes to N.
                   double angle1 = MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorN.AngleDegrees;
                   double angle2 = MODEL.MEAS.BalCalc.LeftPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees;

                   double d1 = DeltaAngle(VMPartAngleDegrees, angle1);
                   double d2 = DeltaAngle(VMPartAngleDegrees, angle2);
                   
                   if (d1 <= d2)
                       angle = angle1 % FullTurnDegrees;
                   else
                       angle = angle2 % FullTurnDegrees;
               }

               // Add mode turns the result to the opposite side, but only when the magnitude is
               // nonzero. For example, with a FullTurnDegrees of 360, a chosen angle of 300 with
               // add mode on and magnitude 2 becomes 480 and wraps to 120. With zero magnitude it
               // stays at 300.
               if (VMLeftPlaneAddMass == true && !(VMLeftPlaneMassMagnitude == 0))
               {
                   angle += 180.0;
               }
            
               
               // and wrap
               angle %= FullTurnDegrees;

               return angle;
           }
       }


       /// <summary>
       /// Right plane magnitude. It is also the zero test for the right plane add-mass flip in
       /// VMRightPlaneMassAngleDegrees.
       /// </summary>
       public double VMRightPlaneMassMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit); }
       }

       /// <summary>
       /// Uses the same selection as the left plane string, driven by VMRightSectorQuantizationOn
       /// and the right plane sector vectors N and N+1. A tie in DeltaAngle picks N.
       /// </summary>
       public string VMRightPlaneMassMagnitudeUnitsString
       {
           get
           {

               // quantitziation
               if (VMRightSectorQuantizationOn == false)
               {
                   string value = ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   return value;
               }
               else
               {
                   double d1 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.AngleDegrees);
                   double d2 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees);

                   if (d1 <= d2)
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   else
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
               }
                 
           }
       }

       /// <summary>
       /// Rounded to whole degrees with F0, followed by a space and the degree sign.
       /// </summary>
       public string VMRightPlaneMassAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0} °", VMRightPlaneMassAngleDegrees);
           }
       }

       /// <summary>
       /// Right plane counterpart of VMLeftPlaneMassAngleDegrees, but with no NaN test before the
       /// read. A NaN angle from the model therefore stays NaN through the flip and the wrap.
       /// </summary>
       public double VMRightPlaneMassAngleDegrees
       {
           get
           {
               double angle;

               if (VMRightSectorQuantizationOn == false)
                   angle = MODEL.MEAS.BalCalc.RightPlaneMassVector.AngleDegrees;
               else
               {

                   double angle1 = MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorN.AngleDegrees;
                   double angle2 = MODEL.MEAS.BalCalc.RightPlaneProBalSectorizedMassVectorNPlus1.AngleDegrees;

                   // The smaller DeltaAngle from the part angle picks the vector, and ties go to
                   // N, matching VMRightPlaneMassMagnitudeUnitsString.
                   double d1 = DeltaAngle(VMPartAngleDegrees, angle1);
                   double d2 = DeltaAngle(VMPartAngleDegrees, angle2);

                   if (d1 <= d2)
                       angle = angle1 % FullTurnDegrees;
                   else
                       angle = angle2 % FullTurnDegrees;

               }

               // Same add-mode rule: turn by 180 only when VMRightPlaneMassMagnitude is nonzero,
               // then wrap by FullTurnDegrees.
               if (VMRightPlaneAddMass == true && !(VMRightPlaneMassMagnitude == 0))
               {
                   angle += 180.0;
               }


               // and wrap
               angle %= FullTurnDegrees;

               return angle;
           }
       }

       /// <summary>
       /// Whole-degree text for the static balance mass angle.
       /// </summary>
       public string VMStaticBalanceMassAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0} °", VMStaticBalanceMassAngleDegrees);
           }
       }

       /// <summary>
       /// The static angle has no quantization branch; it takes StaticUnbalanceMassVector directly.
       /// It turns by 180 when VMStaticUnbalanceAddMass is set and VMStaticUnbalanceMassMagnitude
       /// is nonzero, and that add flag is MODEL.StaticUnbalanceProBalAddMass, read through its
       /// getter.
       /// </summary>
       public double VMStaticBalanceMassAngleDegrees
       {
           get
           {
               double angle = MODEL.MEAS.BalCalc.StaticUnbalanceMassVector.AngleDegrees;

               if (VMStaticUnbalanceAddMass == true && !(VMStaticUnbalanceMassMagnitude == 0))
               {
                   angle += 180.0;
               }
               angle %= FullTurnDegrees;

               return angle;
           }
       }

       /// <summary>
       /// Left plane moment, converted into the moment view unit. The string forms below use the
       /// same unit.
       /// </summary>
       public double VMLeftPlaneMomentMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit); }
       }

        public string VMLeftPlaneMomentMagnitudeUnitsString
        {
            get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit, 2); }
       }


        /// <summary>
        /// The moment angle as the model stores it, before ToView. NaN becomes 0 here, so the
        /// degree and string forms built on this getter never carry NaN.
        /// </summary>
        public double VMLeftPlaneMomentAngle
        {
            get 
            {
                if (double.IsNaN(MODEL.MEAS.BalCalc.LeftPlaneMomentVector.Angle))
                    return 0;
                else
                    return MODEL.MEAS.BalCalc.LeftPlaneMomentVector.Angle; 
            }
        }

        /// <summary>
        /// Converts the guarded angle with the angle view unit. The string form beside it goes
        /// through ViewUnits.ToString with the same unit and 2 as its last argument.
        /// </summary>
        public double VMLeftPlaneMomentAngleDegrees
        {
            get { return ViewUnits.ToView(VMLeftPlaneMomentAngle, units.AngleViewUnit); }
            
        }

        public string VMLeftPlaneMomentAngleDegreesString
        {
            get { return ViewUnits.ToString(VMLeftPlaneMomentAngle, units.AngleViewUnit, 2); }
        }

        /// <summary>
        /// Magnitude with its unit, then the angle, for example "12.50 g·in @ 45.00 °".
        /// </summary>
        public string VMLeftPlaneMomentVectorString
        {
            // Joins the two strings above, so both parts share the view units chosen in units.
            get { return String.Format("{0} @ {1}", VMLeftPlaneMomentMagnitudeUnitsString, VMLeftPlaneMomentAngleDegreesString); }
        }
  


       /// <summary>
       /// The right plane moment group mirrors the left: a converted magnitude, an angle guarded
       /// against NaN, and a "magnitude @ angle" string.
       /// </summary>
       public double VMRightPlaneMomentMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit); }
       }

       public string VMRightPlaneMomentMagnitudeUnitsString
       {
           get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightPlaneMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit, 2); }
       }

       /// <summary>
       /// A NaN model angle returns 0, so VMRightPlaneMomentAngleDegrees and its string form never
       /// show NaN.
       /// </summary>
       public double VMRightPlaneMomentAngle
       {
           get
           {
               if (double.IsNaN(MODEL.MEAS.BalCalc.RightPlaneMomentVector.Angle))
                   return 0;
               else
                   return MODEL.MEAS.BalCalc.RightPlaneMomentVector.Angle;
           }
       }

       public double VMRightPlaneMomentAngleDegrees
       {
           get { return ViewUnits.ToView(VMRightPlaneMomentAngle, units.AngleViewUnit); }

       }

       public string VMRightPlaneMomentAngleDegreesString
       {
           get { return ViewUnits.ToString(VMRightPlaneMomentAngle, units.AngleViewUnit, 2); }
       }

       public string VMRightPlaneMomentVectorString
       {
           get { return String.Format("{0} @ {1}", VMRightPlaneMomentMagnitudeUnitsString, VMRightPlaneMomentAngleDegreesString); }
       }


       /// <summary>
       /// The static balance moment reads UnbalanceMomentVector and follows the same moment pattern
       /// as the plane moments.
       /// </summary>
       public double VMStaticBalanceMomentMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.UnbalanceMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit); }
       }

       public string VMStaticBalanceMomentMagnitudeUnitsString
       {
           get { return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.UnbalanceMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit, 2); }
       }

       /// <summary>
       /// Guards against NaN the same way as the plane moment angles, before the degree conversion
       /// below.
       /// </summary>
       public double VMStaticBalanceMomentAngle
       {
           get 
           {
               if (double.IsNaN(MODEL.MEAS.BalCalc.UnbalanceMomentVector.Angle))
                   return 0;
               else
                   return MODEL.MEAS.BalCalc.UnbalanceMomentVector.Angle; 
           }
       }


       public double VMStaticBalanceMomentAngleDegrees
       {
           get { return ViewUnits.ToView(VMStaticBalanceMomentAngle, units.AngleViewUnit); }
       }

       public string VMStaticBalanceMomentAngleDegreesString
       {
           get { return ViewUnits.ToString(VMStaticBalanceMomentAngle, units.AngleViewUnit, 2); }
       }

       public string VMStaticBalanceMomentVectorString
       {
           get { return String.Format("{0} @ {1}", VMStaticBalanceMomentMagnitudeUnitsString, VMStaticBalanceMomentAngleDegreesString); }
       }

       /// <summary>
       /// Left couple magnitude. VMLeftCoupleMassAngleDegrees also uses it as the zero test for the
       /// add-mass flip.
       /// </summary>
       public double VMLeftCoupleMassMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit); }
       }



       /// <summary>
       /// Quantization for the left couple is controlled by VMLeftCoupleQuantizationOn. When it is
       /// on, the sector vector with the smaller DeltaAngle from the part angle supplies the mass
       /// text, and ties go to N.
       /// </summary>
       public string VMLeftCoupleMassMagnitudeUnitsString
       {
           get
           {
               // quantitziation

               if (VMLeftCoupleQuantizationOn == false)
                   return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);

               else
               {
                   double d1 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.AngleDegrees);
                   double d2 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees);

                   if (d1 <= d2)
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   else
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);

               }
           }
       }

       public string VMLeftCoupleMassAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0} °", VMLeftCoupleMassAngleDegrees);
           }
       }

       /// <summary>
       /// Same flow as the left plane angle: a NaN unsectorized angle returns 0, quantization picks
       /// N or N+1 by DeltaAngle, and add mode turns a nonzero result by 180 before the final wrap.
       /// </summary>
       public double VMLeftCoupleMassAngleDegrees
       {
           get
           {
               if (double.IsNaN(MODEL.MEAS.BalCalc.LeftCoupleMassVector.AngleDegrees))
                   return 0;

               double angle;

               if (VMLeftCoupleQuantizationOn == false)
                   angle = MODEL.MEAS.BalCalc.LeftCoupleMassVector.AngleDegrees;

               else
               {
                   double angle1 = MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorN.AngleDegrees;
                   double angle2 = MODEL.MEAS.BalCalc.LeftCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees;

                   double d1 = DeltaAngle(VMPartAngleDegrees, angle1);
                   double d2 = DeltaAngle(VMPartAngleDegrees, angle2);

                   if (d1 <= d2)
                       angle = angle1 % FullTurnDegrees;
                   else
                       angle = angle2 % FullTurnDegrees;
               }

               // The flip checks the unsectorized couple magnitude, so a zero full vector leaves
               // even a chosen sector angle unturned.
               if (VMLeftCoupleAddMass == true && !(VMLeftCoupleMassMagnitude == 0))
               {
                   angle += 180.0;
               }


               // and wrap
               angle %= FullTurnDegrees;

               return angle;
           }
       }



       /// <summary>
       /// Right couple magnitude. It is also the zero test for the right couple add-mass flip.
       /// </summary>
       public double VMRightCoupleMassMagnitude
       {
           get { return ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit); }
       }



       /// <summary>
       /// Selection is controlled by VMRightCoupleQuantizationOn, using the same DeltaAngle
       /// comparison and tie rule as the other quantized strings.
       /// </summary>
       public string VMRightCoupleMassMagnitudeUnitsString
       {
           get
           {
               if (VMRightCoupleQuantizationOn == false)
               {
                   return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightCoupleMassVector.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
               }
               else
               {
                   double d1 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.AngleDegrees);
                   double d2 = DeltaAngle(VMPartAngleDegrees, MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees);

                   if (d1 <= d2)
                   {
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);
                   }
                   else
                   {
                       return ViewModel.ViewUnits.ToString(MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.MassUnit.ModelUnitsValue, units.MassViewUnit, 2);

                   }
               }
           }
       }



       public string VMRightCoupleMassAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0} °", VMRightCoupleMassAngleDegrees);
           }
       }

       /// <summary>
       /// Right couple counterpart of VMLeftCoupleMassAngleDegrees, with a NaN test on
       /// RightCoupleMassVector before anything else.
       /// </summary>
       public double VMRightCoupleMassAngleDegrees
       {
           get
           {
               if (double.IsNaN(MODEL.MEAS.BalCalc.RightCoupleMassVector.AngleDegrees))
                   return 0;

               double angle;


               if (VMRightCoupleQuantizationOn == false)
                   angle = MODEL.MEAS.BalCalc.RightCoupleMassVector.AngleDegrees;

               else
               {
                   double angle1 = MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorN.AngleDegrees;
                   double angle2 = MODEL.MEAS.BalCalc.RightCoupleProBalSectorizedMassVectorNPlus1.AngleDegrees;

                   double d1 = DeltaAngle(VMPartAngleDegrees, angle1);
                   double d2 = DeltaAngle(VMPartAngleDegrees, angle2);

                   if (d1 <= d2)
                       angle = angle1 % FullTurnDegrees;
                   else
                       angle = angle2 % FullTurnDegrees;
               }

               // Add mode with a nonzero VMRightCoupleMassMagnitude turns the angle by 180, then
               // it is wrapped by FullTurnDegrees.
               if (VMRightCoupleAddMass == true && !(VMRightCoupleMassMagnitude == 0))
               {
                   angle += 180.0;
               }


               // and wrap
               angle %= FullTurnDegrees;

               return angle;
           }
       }

       /// <summary>
       /// Passes the request straight to the encoder. VMPartAngleDegrees reads
       /// MODEL.ENC.PartAngleDegrees afterwards.
       /// </summary>
       public void VMZeroPartAngle()
       {
           MODEL.ENC.ZeroPartAngle();
       }

       /// <summary>
       /// Whole degrees with the degree sign attached and no space, unlike the other angle strings.
       /// </summary>
       public string VMPartAngleDegreesString
       {
           get
           {
               return String.Format("{0:F0}°", VMPartAngleDegrees);
           }
       }

       /// <summary>
       /// Reports the encoder angle only while MODEL.PART.RPM is below ShowAngleBelowRPMThreshold,
       /// and returns 0 at or above it. Every quantized getter compares sector angles against this
       /// value, so at those speeds the choice between N and N+1 is made against 0.
       /// </summary>
       public double VMPartAngleDegrees
       {
           get
           {
               if (MODEL.PART.RPM < ShowAngleBelowRPMThreshold)
               {
                   return MODEL.ENC.PartAngleDegrees;
               }
               else
               {
                   return 0;
               }
           }
       }

       /// <summary>
       /// Reads the part speed directly from the model, the same value VMPartAngleDegrees compares
       /// with the threshold.
       /// </summary>
       public double VMPartRPM
       {
           get
           {
               return MODEL.PART.RPM;
           }
       }

            /// <summary>
            /// Each of the three input checkboxes writes its backing field and raises a change only
            /// when the value differs, so setting the same value twice raises it once. The three
            /// are independent, and none of these setters clears the others.
            /// </summary>
            public bool VMS1S2InputChecked
        {
            get { return _s1S2Checked; }
            set
            {
                if (value != _s1S2Checked)
                {
                    _s1S2Checked = value;
                    this.NotifyPropertyChanged(() => VMS1S2InputChecked);
                }
            }
        }


        public bool VMS2S3InputChecked
        {
            get { return _s2S3Checked; }
            set
            {
                if (value != _s2S3Checked)
                {
                    _s2S3Checked = value;
                    this.NotifyPropertyChanged(() => VMS2S3InputChecked);
                }
            }
        }

        public bool VMS1S3InputChecked
        {
            get { return _s1S3Checked; }
            set
            {
                if (value != _s1S3Checked)
                {
                    _s1S3Checked = value;
                    this.NotifyPropertyChanged(() => VMS1S3InputChecked);
                }
            }
        }

        /// <summary>
        /// In-progress outranks loading, so if both flags are true the status reads "Measuring...".
        /// It shows "Completed." whenever neither flag is set.
        /// </summary>
        public string VMMeasurementStatus
        {
            get
            {
                if ( MODEL.MEAS.MeasurementInProgress == true)
                    return "Measuring...";
                else if (MODEL.MEAS.LoadingRevData == true)
                    return "Loading Measurement...";
                else
                    return "Completed.";
            }
        }

        /// <summary>
        /// Passes through the model's percentage without change.
        /// </summary>
        public int VMMeasurementPercent
        {
            get { return MODEL.MEAS.MeasurementPercent; }
        }

        /// <summary>
        /// Unlike the checkbox setters, this writes to the model and notifies on every set, even
        /// when the tag is unchanged.
        /// </summary>
        public string VMMeasurementTag
        {
            get { return MODEL.MEAS.MeasurementTag; }
            set
            {
                MODEL.MEAS.MeasurementTag = value;
                this.NotifyPropertyChanged(() => VMMeasurementTag);
            }
        }

        #region VFD Controls View

        /// <summary>
        /// Text derived from MODEL.VFD.MotorRunning on every read.
        /// </summary>
        public string VMVFDMotorStateString
        {
            get 
            {
                if (MODEL.VFD.MotorRunning == true)
                    return "Running";
                else
                    return "Stopped";
            }
        }



        
        // used for bindig
        public bool VMVFDMotorRunning
        {
            get { return MODEL.VFD.MotorRunning; }
            // The run state reaches the drive only through this setter. On a change it updates
            // MODEL.VFD.MotorRunning, logs, sends ModelCommandDAQSetVFDOutputs with only motorRun
            // named, then notifies. The flag is written before the command is sent, so the getters
            // already report the new state while the command is going out.
            set
            {
                if (value != MODEL.VFD.MotorRunning)
                {
                    MODEL.VFD.MotorRunning = value;
                    logger.Debug("Setting VFDMotorRunningOn {0}", value);
                    MODEL.ModelCommandDAQSetVFDOutputs(motorRun: value);

                    this.NotifyPropertyChanged(() => VMVFDMotorRunning);
                }
            }
        }
        

        /// <summary>
        /// The run radio routes through VMVFDMotorRunning, so the DAQ command is sent once per
        /// change. Its own equality test skips repeated sets.
        /// </summary>
        public bool VMVFDMotorRunChecked
        {
            get { return MODEL.VFD.MotorRunning; }
            set
            {
                if (value != MODEL.VFD.MotorRunning)
                {
                    VMVFDMotorRunning = value;

                    this.NotifyPropertyChanged(() => VMVFDMotorRunChecked);
                }
            }
        }

        /// <summary>
        /// The stop radio works as an inverse. Checking Stop (true) while running matches the test
        /// and sets running to false, and unchecking Stop (false) while stopped sets running to
        /// true. Checking it while already stopped changes nothing.
        /// </summary>
        public bool VMVFDMotorStopChecked
        {
            get { return !MODEL.VFD.MotorRunning; }
            set
            {
                if (value == MODEL.VFD.MotorRunning)
                {
                    VMVFDMotorRunning = !value;

                    this.NotifyPropertyChanged(() => VMVFDMotorStopChecked);
                }
            }
        }


        /// <summary>
        /// Text derived from MODEL.VFD.MotorForward on every read.
        /// </summary>
        public string VMVFDMotorDirectionString
        {
            get
            {
                if (MODEL.VFD.MotorForward == true)
                    return "Forward";
                else
                    return "Reverse";
            }
        }



        
        // used for bindig
        public bool VMVFDMotorForward
        {
            get { return MODEL.VFD.MotorForward; }
            // Follows the same pattern as VMVFDMotorRunning for direction: write the model flag,
            // log, send only motorForward to the DAQ, then notify, all only on a change.
            set
            {
                if (value != MODEL.VFD.MotorForward)
                {
                    MODEL.VFD.MotorForward = value;
                    logger.Debug("Setting VFDMotorForward {0}", value);


                    MODEL.ModelCommandDAQSetVFDOutputs(motorForward: value);

                    this.NotifyPropertyChanged(() => VMVFDMotorForward);
                }
            }
        }


        /// <summary>
        /// The forward radio routes through VMVFDMotorForward, so the DAQ receives one direction
        /// command per change.
        /// </summary>
        public bool VMVFDMotorForwardChecked
        {
            get { return MODEL.VFD.MotorForward; }
            set
            {
                if (value != MODEL.VFD.MotorForward)
                {
                    VMVFDMotorForward = value;

                    this.NotifyPropertyChanged(() => VMVFDMotorForwardChecked);
                }
            }
        }


        /// <summary>
        /// The reverse radio works as an inverse. Checking Reverse while forward switches to
        /// reverse, and unchecking Reverse while in reverse switches back to forward.
        /// </summary>
        public bool VMVFDMotorReverseChecked
        {
            get { return !MODEL.VFD.MotorForward; }
            set
            {
                if (value == MODEL.VFD.MotorForward)
                {
                    VMVFDMotorForward = !value;

                    this.NotifyPropertyChanged(() => VMVFDMotorReverseChecked);
                }
            }
        }
        

        // add/subtract
        public bool VMStaticUnbalanceAddMass
        {
            get { return MODEL.StaticUnbalanceProBalAddMass; }
            // Writes the model flag on every set, with no change test, and raises both names
            // because VMStaticUnbalanceMassModeName derives from this flag.
            // VMStaticBalanceMassAngleDegrees reads the same flag for its 180-degree flip.
            set
            {
                MODEL.StaticUnbalanceProBalAddMass = value;

                this.NotifyPropertyChanged(() => VMStaticUnbalanceAddMass);
                this.NotifyPropertyChanged(() => VMStaticUnbalanceMassModeName);
            }

            
        }

        /// <summary>
        /// Gives "Add" when add mode is set and "Subtract" otherwise, read from the model flag each
        /// time.
        /// </summary>
        public string VMStaticUnbalanceMassModeName
        {
            get
            {
                return VMStaticUnbalanceAddMass ? "Add" : "Subtract";
            }
        }

    #endregion






        #endregion

    }
}
