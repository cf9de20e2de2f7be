/*
 * Exposes the balance calculation's correction settings to data binding, with one group each for
 * the left plane, the right plane and static balance. Every property reads or writes straight
 * through to MODEL.MEAS.BalCalc, so the calculation object holds all the state and this class
 * keeps no copies of its own. Each enum-valued setting is split into one Boolean per choice, so
 * that each radio button can bind to its own flag. Numeric inputs are converted between the view's
 * forms and the model's forms: whole degrees versus radians, and the chosen moment view unit
 * versus model units. Each numeric value is validated before it is written, and if any exception
 * occurs the value saved beforehand is written back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Diagnostics.CodeAnalysis;
using NLog;
using Utilities;

namespace Balancer
{
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        #region User Interface Properties

        #region View Model Bindings
        /// <summary>
        /// Backing accessor for the left plane's correction mode. It is private, so the view binds
        /// only to the three Boolean flags below, which all route through it to the model.
        /// </summary>
        private UBCorrectionMode VMLeftPlaneUBCorrectionMode
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneUBCorrectionMode; }
            set { MODEL.MEAS.BalCalc.LeftPlaneUBCorrectionMode = value; }
        }
        /// <summary>
        /// The getter is true only when the mode matches. The setter ignores false: when a radio
        /// button is unchecked because a sibling was checked, clearing this flag must not overwrite
        /// the mode the sibling has just set. Setting true replaces whatever mode was there before,
        /// so the three flags behave as one exclusive group.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionModeIsSubMass
        {
            get { return (VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass); }
            set { if (value) VMLeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass; }
        }
        public Boolean VMLeftPlaneCorrectionModeIsAddMass
        {
            get { return (VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass); }
            set { if (value) VMLeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass; }
        }
        /// <summary>
        /// The flag named ShiftVector maps to the UBCorrectionRotateUBVector mode.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionModeIsShiftVector
        {
            get { return (VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
            set { if (value) VMLeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector; }
        }

        /// <summary>
        /// Same arrangement as the left plane: a private mode accessor plus three flags whose
        /// setters act only on true, here against the right-plane model field.
        /// </summary>
        private UBCorrectionMode VMRightPlaneUBCorrectionMode
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneUBCorrectionMode; }
            set { MODEL.MEAS.BalCalc.RightPlaneUBCorrectionMode = value; }
        }
        public Boolean VMRightPlaneCorrectionModeIsSubMass
        {
            get { return (VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass); }
            set { if (value) VMRightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass; }
        }
        public Boolean VMRightPlaneCorrectionModeIsAddMass
        {
            get { return (VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass); }
            set { if (value) VMRightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass; }
        }
        public Boolean VMRightPlaneCorrectionModeIsShiftVector
        {
            get { return (VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
            set { if (value) VMRightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector; }
        }

        /// <summary>
        /// Static-balance copy of the same mode accessor and flags.
        /// </summary>
        private UBCorrectionMode VMStaticBalanceUBCorrectionMode
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceUBCorrectionMode; }
            set { MODEL.MEAS.BalCalc.StaticBalanceUBCorrectionMode = value; }
        }
        public Boolean VMStaticBalanceCorrectionModeIsSubMass
        {
            get { return (VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass); }
            set { if (value) VMStaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass; }
        }
        public Boolean VMStaticBalanceCorrectionModeIsAddMass
        {
            get { return (VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass); }
            set { if (value) VMStaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass; }
        }
        public Boolean VMStaticBalanceCorrectionModeIsShiftVector
        {
            get { return (VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
            set { if (value) VMStaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector; }
        }

        /// <summary>
        /// These are read-only pass-throughs with no setter. The view can show these states, but
        /// they only change inside the calculation object.
        /// </summary>
        public Boolean VMLeftPlaneAutoPatternIsNotOneHole
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneAutoPatternIsNotOneHole; }
        }
        public Boolean VMRightPlaneAutoPatternIsNotOneHole
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneAutoPatternIsNotOneHole; }
        }
        public Boolean VMStaticBalanceAutoPatternIsNotOneHole
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceAutoPatternIsNotOneHole; }
        }

        /// <summary>
        /// Unlike the mode accessors, the hole-pattern accessor is public, so it can be bound
        /// directly as well as through the per-pattern flags below.
        /// </summary>
        public CorrectionHolePatterns VMLeftPlaneCorrectionHolePattern
        {
            get { return MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePattern; }
            set { MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePattern = value; }
        }
        /// <summary>
        /// The setter acts only on true, for the same radio-button reason as the mode flags.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionHolePatternIsOneHole
        {
            get { return (VMLeftPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern); }
            set { if (value) VMLeftPlaneCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern; }
        }
        /// <summary>
        /// True only when the pattern is OneHole and the mode is RotateUBVector. The
        /// non-short-circuit &amp; evaluates both comparisons, which on Booleans gives the same
        /// result as &amp;&amp;.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate
        {
            get { return ((VMLeftPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector)); }
        }
        /// <summary>
        /// Inside the second group, == binds tighter than |, so it reads (mode == Add) | (mode ==
        /// Sub). With the pattern at OneHole and the mode at RotateUBVector, this property is false
        /// and the one above is true. With any other pattern, both are false.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub
        {
            get { return ((VMLeftPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | VMLeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)); }
        }
        public Boolean VMLeftPlaneCorrectionHolePatternIsTwoHoles
        {
            get { return (VMLeftPlaneCorrectionHolePattern == CorrectionHolePatterns.TwoHolesPattern); }
            set { if (value) VMLeftPlaneCorrectionHolePattern = CorrectionHolePatterns.TwoHolesPattern; }
        }
        public Boolean VMLeftPlaneCorrectionHolePatternIsAutoPattern
        {
            get { return (VMLeftPlaneCorrectionHolePattern == CorrectionHolePatterns.AutoPattern); }
            set { if (value) VMLeftPlaneCorrectionHolePattern = CorrectionHolePatterns.AutoPattern; }
        }

        /// <summary>
        /// Right-plane copy of the left-plane pattern block, reading and writing the right-plane
        /// model field.
        /// </summary>
        public CorrectionHolePatterns VMRightPlaneCorrectionHolePattern
        {
            get { return MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePattern; }
            set { MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePattern = value; }
        }
        public Boolean VMRightPlaneCorrectionHolePatternIsOneHole
        {
            get { return (VMRightPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern); }
            set { if (value) VMRightPlaneCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern; }
        }
        /// <summary>
        /// Same combined tests as the left plane, applied to the right-plane pattern and mode.
        /// </summary>
        public Boolean VMRightPlaneCorrectionPatternIsOneHoleAndModeIsUBRotate
        {
            get { return ((VMRightPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector)); }
        }
        public Boolean VMRightPlaneCorrectionPatternIsOneHoleAndModeIsAddOrSub
        {
            get { return ((VMRightPlaneCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | VMRightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)); }
        }
        public Boolean VMRightPlaneCorrectionHolePatternIsTwoHoles
        {
            get { return (VMRightPlaneCorrectionHolePattern == CorrectionHolePatterns.TwoHolesPattern); }
            set { if (value) VMRightPlaneCorrectionHolePattern = CorrectionHolePatterns.TwoHolesPattern; }
        }
        public Boolean VMRightPlaneCorrectionHolePatternIsAutoPattern
        {
            get { return (VMRightPlaneCorrectionHolePattern == CorrectionHolePatterns.AutoPattern); }
            set { if (value) VMRightPlaneCorrectionHolePattern = CorrectionHolePatterns.AutoPattern; }
        }

        /// <summary>
        /// Static-balance copy of the pattern block, with the same true-only setters.
        /// </summary>
        public CorrectionHolePatterns VMStaticBalanceCorrectionHolePattern
        {
            get { return MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePattern; }
            set { MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePattern = value; }
        }
        public Boolean VMStaticBalanceCorrectionHolePatternIsOneHole
        {
            get { return (VMStaticBalanceCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern); }
            set { if (value) VMStaticBalanceCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern; }
        }
        /// <summary>
        /// Same combined tests, applied to the static-balance pattern and mode.
        /// </summary>
        public Boolean VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsUBRotate
        {
            get { return ((VMStaticBalanceCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector)); }
        }
        public Boolean VMStaticBalanceCorrectionPatternIsOneHoleAndModeIsAddOrSub
        {
            get { return ((VMStaticBalanceCorrectionHolePattern == CorrectionHolePatterns.OneHolePattern) & (VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionAddMass | VMStaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionSubMass)); }
        }
        public Boolean VMStaticBalanceCorrectionHolePatternIsTwoHoles
        {
            get { return (VMStaticBalanceCorrectionHolePattern == CorrectionHolePatterns.TwoHolesPattern); }
            set { if (value) VMStaticBalanceCorrectionHolePattern = CorrectionHolePatterns.TwoHolesPattern; }
        }
        public Boolean VMStaticBalanceCorrectionHolePatternIsAutoPattern
        {
            get { return (VMStaticBalanceCorrectionHolePattern == CorrectionHolePatterns.AutoPattern); }
            set { if (value) VMStaticBalanceCorrectionHolePattern = CorrectionHolePatterns.AutoPattern; }
        }

        /// <summary>
        /// The enable flags are computed by the calculation object. These getters only expose them,
        /// so which pattern buttons are available is decided there, not here.
        /// </summary>
        public Boolean VMLeftPlaneCorrectionHolePatternOneHoleIsEnabled
        { get { return MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePatternOneHoleIsEnabled; } }
        public Boolean VMLeftPlaneCorrectionHolePatternTwoHolesIsEnabled
        { get { return MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePatternTwoHolesIsEnabled; } }
        public Boolean VMLeftPlaneCorrectionHolePatternAutoPatternIsEnabled
        { get { return MODEL.MEAS.BalCalc.LeftPlaneCorrectionHolePatternAutoPatternIsEnabled; } }

        public Boolean VMRightPlaneCorrectionHolePatternOneHoleIsEnabled
        { get { return MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePatternOneHoleIsEnabled; } }
        public Boolean VMRightPlaneCorrectionHolePatternTwoHolesIsEnabled
        { get { return MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePatternTwoHolesIsEnabled; } }
        public Boolean VMRightPlaneCorrectionHolePatternAutoPatternIsEnabled
        { get { return MODEL.MEAS.BalCalc.RightPlaneCorrectionHolePatternAutoPatternIsEnabled; } }

        public Boolean VMStaticBalanceCorrectionHolePatternOneHoleIsEnabled
        { get { return MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePatternOneHoleIsEnabled; } }
        public Boolean VMStaticBalanceCorrectionHolePatternTwoHolesIsEnabled
        { get { return MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePatternTwoHolesIsEnabled; } }
        public Boolean VMStaticBalanceCorrectionHolePatternAutoPatternIsEnabled
        { get { return MODEL.MEAS.BalCalc.StaticBalanceCorrectionHolePatternAutoPatternIsEnabled; } }

        
        //LEFT
        public int VMLeftUBRotateAngleInputDegrees
        {
            // The model stores the angle in radians and the view shows whole degrees.
            // Convert.ToInt32 rounds to the nearest integer and sends exact halves to the even
            // neighbour, so a converted 44.5 shows as 44 and 45.5 shows as 46.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputAngle)); }
            set
            {
                // Saved before validation so that the catch below can put it back.
                Double old = MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputAngle;
                try
                {
                    // If ValidateIsDegrees throws, control jumps to the catch before the model
                    // field is assigned. Only an accepted integer is converted and stored.
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc)
                {
                    // The exception is absorbed here and not rethrown, so the binding sees no
                    // error. The field ends up holding the value saved before the attempt.
                    MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputAngle = old;
                }
            }
        }
        public int VMLeftUBRotateAngleOutputDegrees
        {
            // Read-only result from the calculation, converted to whole degrees with the same
            // rounding as the input getter.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneUBRotateHoleOneAngleOutput)); }
        }
        public double VMLeftUBRotateMagnitudeInput
        {
            // The magnitude is held as a PhysicsUnits.Moment in model units. ToView converts its
            // number into the unit currently held in units.MomentViewUnit, so the displayed number
            // follows that unit setting.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputMagnitude.ModelUnitsValue, units.MomentViewUnit); }
            set
            {
                // Only the raw number is saved, not the Moment object.
                Double old = MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputMagnitude.ModelUnitsValue; 
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    // Both checks run before the clone. If either one throws, the model's Moment
                    // has not been replaced yet.
                    this.ValidateIsPositive(value, "Rotation Magnitude must be positive");
                    // A clone is edited and then assigned as a whole, so the model's own property
                    // setter runs with a new Moment. The existing object is not changed in place
                    // through the getter.
                    PhysicsUnits.Moment newMag = MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputMagnitude.Clone();
                    // Converts the typed number from the current view unit into model units before
                    // it is stored.
                    newMag.ModelUnitsValue = Balancer.ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
                    MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputMagnitude = newMag;

                    // Raised only after the model has taken the new Moment, so the view rereads
                    // the magnitude through the getter and shows it in view units. The angle
                    // setters in this file raise no notification of their own.
                    this.NotifyPropertyChanged(() => VMLeftUBRotateMagnitudeInput);
                }
                catch (System.Exception exc)
                {
                    // The saved number is written onto the ModelUnitsValue of whichever Moment the
                    // model holds at this point. If the exception came before the assignment
                    // above, that is the original object. The exception is not rethrown.
                    MODEL.MEAS.BalCalc.LeftUBRotateDesiredResultInputMagnitude.ModelUnitsValue = old;
                }
            }
        }
        //RIGHT
        public int VMRightUBRotateAngleInputDegrees
        {
            // Right-plane copy of the left rotate angle: the same save, validate, convert and
            // restore sequence, with the same whole-degree rounding on read.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputAngle)); }
            set
            {
                // Saved first so that the catch can restore it.
                Double old = MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc)
                {
                    MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputAngle = old;
                }
            }
        }
        public int VMRightUBRotateAngleOutputDegrees
        {
            // Read-only right-plane rotate output in whole degrees.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneUBRotateHoleOneAngleOutput)); }
        }
        public double VMRightUBRotateMagnitudeInput
        {
            // Same unit conversion and clone-and-assign update as the left magnitude, applied to
            // the right-plane Moment.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputMagnitude.ModelUnitsValue, units.MomentViewUnit); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputMagnitude.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Rotation Magnitude must be positive");

                    // Cloned only after both checks have passed, so a rejected entry leaves the
                    // right-plane Moment in place.
                    PhysicsUnits.Moment newMag = MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputMagnitude.Clone();
                    newMag.ModelUnitsValue = Balancer.ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
                    MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputMagnitude = newMag;

                    // Notifies only for this property, after the new Moment has been assigned.
                    this.NotifyPropertyChanged(() => VMRightUBRotateMagnitudeInput);
                }
                catch (System.Exception exc)
                {
                    // Writes the saved number back onto the Moment the model holds now. Nothing is
                    // rethrown.
                    MODEL.MEAS.BalCalc.RightUBRotateDesiredResultInputMagnitude.ModelUnitsValue = old;
                }
            }
        }
        //Static Balance
        public int VMStaticBalanceUBRotateAngleInputDegrees
        {
            // Static-balance rotate angle, stored in radians and shown in whole degrees like the
            // plane angles.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputAngle)); }
            set
            {
                // Saved first so that the catch can restore it.
                Double old = MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc)
                {
                    MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputAngle = old;
                }
                
            }
        }
        public int VMStaticBalanceUBRotateAngleOutputDegrees
        {
            // Read-only static-balance rotate output in whole degrees.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceUBRotateHoleOneAngleOutput)); }
        }
        public double VMStaticBalanceUBRotateMagnitudeInput
        {
            // Static-balance magnitude, converted with the same moment view unit as the two plane
            // magnitudes.
            get { return Balancer.ViewModel.ViewUnits.ToView(MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputMagnitude.ModelUnitsValue, units.MomentViewUnit); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputMagnitude.ModelUnitsValue;
                try
                {
                    this.ValidateIsNotNull(value, "Input value can not be empty");
                    this.ValidateIsPositive(value, "Rotation Magnitude must be positive");
                    // Same clone, convert and assign sequence as the plane magnitudes.
                    PhysicsUnits.Moment newMag = MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputMagnitude.Clone();
                    newMag.ModelUnitsValue = Balancer.ViewModel.ViewUnits.ToModel(value, units.MomentViewUnit);
                    MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputMagnitude = newMag;

                    this.NotifyPropertyChanged(() => VMStaticBalanceUBRotateMagnitudeInput);
                }
                catch (System.Exception exc)
                {
                    // Restores the saved number on any exception, without rethrowing.
                    MODEL.MEAS.BalCalc.StaticBalanceUBRotateDesiredResultInputMagnitude.ModelUnitsValue = old;
                }
            }
        }
        //Left/////////////////////////////////////////////////////////
        public int VMLeftOneHoleHoleOneAngleInputDegrees
        {
            // Input angle for the single hole of the one-hole pattern. For example, typing 30
            // stores DegreesToRadians(30), and reading it back gives Convert.ToInt32 of
            // RadiansToDegrees of that stored value.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftOneHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.LeftOneHoleHoleOneInputAngle;
                try
                {
                    // If validation throws, the catch below restores the value saved on the line
                    // above and nothing is rethrown.
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.LeftOneHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc)
                {
                    MODEL.MEAS.BalCalc.LeftOneHoleHoleOneInputAngle = old;
                }
            }
        }
        public int VMLeftOneHoleHoleOneAngleOutputDegrees
        {
            // Angle computed by the calculation for the one-hole pattern, shown in whole degrees.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneAngleOutput)); }
        }

        public int VMLeftTwoHoleHoleOneAngleInputDegrees
        {
            // The two-hole pattern keeps a separate input angle for each hole. This property and
            // the HoleTwo property below write different model fields, so setting one does not
            // touch the other here.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftTwoHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.LeftTwoHoleHoleOneInputAngle;
                try
                {
                    // The same validate-then-store order applies; the one-line catch below
                    // restores the saved radians.
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.LeftTwoHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.LeftTwoHoleHoleOneInputAngle = old; }
            }
        }
        public int VMLeftTwoHoleHoleOneAngleOutputDegrees
        {
            // Read-only computed angle for the first of the two holes.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleOneAngleOutput)); }
        }

        public int VMLeftTwoHoleHoleTwoAngleInputDegrees
        {
            // Second-hole input angle, with the same degree and radian round trip and
            // restore-on-exception behaviour.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftTwoHoleHoleTwoInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.LeftTwoHoleHoleTwoInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.LeftTwoHoleHoleTwoInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.LeftTwoHoleHoleTwoInputAngle = old; }
            }
        }
        public int VMLeftTwoHoleHoleTwoAngleOutputDegrees
        {
            // Read-only computed angle for the second hole.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneTwoHoleHoleTwoAngleOutput)); }
        }

        //Right/////////////////////////////////////////////////////////
        public int VMRightOneHoleHoleOneAngleInputDegrees
        {
            // Right-plane one-hole input, following the same pattern as the left plane.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightOneHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.RightOneHoleHoleOneInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightOneHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.RightOneHoleHoleOneInputAngle = old; }
            }
        }
        public int VMRightOneHoleHoleOneAngleOutputDegrees
        {
            // Read-only right-plane one-hole output in whole degrees.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneOneHoleHoleOneAngleOutput)); }
        }

        public int VMRightTwoHoleHoleOneAngleInputDegrees
        {
            // Right-plane first-hole input for the two-hole pattern.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightTwoHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.RightTwoHoleHoleOneInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightTwoHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.RightTwoHoleHoleOneInputAngle = old; }
            }
        }
        public int VMRightTwoHoleHoleOneAngleOutputDegrees
        {
            // Read-only right-plane first-hole output.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleOneAngleOutput)); }
        }
        public int VMRightTwoHoleHoleTwoAngleInputDegrees
        {
            // Right-plane second-hole input, independent of the first-hole field.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightTwoHoleHoleTwoInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.RightTwoHoleHoleTwoInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.RightTwoHoleHoleTwoInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.RightTwoHoleHoleTwoInputAngle = old; }
            }
        }
        public int VMRightTwoHoleHoleTwoAngleOutputDegrees
        {
            // Read-only right-plane second-hole output.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.RightPlaneTwoHoleHoleTwoAngleOutput)); }
        }
        //STATIC BALANCE//////////////////////////////////////////////
        public int VMStaticBalanceOneHoleHoleOneAngleInputDegrees
        {
            // Static-balance one-hole input, following the same pattern as the plane inputs.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneInputAngle = old; }
            }
        }
        public int VMStaticBalanceOneHoleHoleOneAngleOutputDegrees
        {
            // Read-only static-balance one-hole output in whole degrees.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceOneHoleHoleOneAngleOutput)); }
        }

        public int VMStaticBalanceTwoHoleHoleOneAngleInputDegrees
        {
            // Static-balance first-hole input for the two-hole pattern.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneInputAngle = old; }
            }
        }
        public int VMStaticBalanceTwoHoleHoleOneAngleOutputDegrees
        {
            // Read-only static-balance first-hole output.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleOneAngleOutput)); }
        }

        public int VMStaticBalanceTwoHoleHoleTwoAngleInputDegrees
        {
            // Static-balance second-hole input, independent of the first-hole field.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoInputAngle)); }
            set
            {
                Double old = MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoInputAngle;
                try
                {
                    this.ValidateIsDegrees(value);
                    MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoInputAngle = this.DegreesToRadians(value);
                }
                catch (System.Exception exc) { MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoInputAngle = old; }
            }
        }
        public int VMStaticBalanceTwoHoleHoleTwoAngleOutputDegrees
        {
            // Read-only static-balance second-hole output.
            get { return Convert.ToInt32(this.RadiansToDegrees(MODEL.MEAS.BalCalc.StaticBalanceTwoHoleHoleTwoAngleOutput)); }
        }

        public double VMUBCorrectionPercentage
        {
            // The percentage is passed through as a plain double, with no unit conversion, unlike
            // the angles and magnitudes.
            get { return MODEL.MEAS.BalCalc.UBCorrectionPercentage; }
            set
            {
                // Saved first so that the catch can restore it.
                Double old = MODEL.MEAS.BalCalc.UBCorrectionPercentage;
                try
                {
                    this.ValidateIsNotNull(value,"Correction Percentage is required");
                    // ValidateWithinRange receives 1 as the lower bound and anglePointerSolid as
                    // the upper bound. The message text is fixed and does not read that field.
                    this.ValidateWithinRange(value, 1, anglePointerSolid, "Percentage must be 1-100.");

                    MODEL.MEAS.BalCalc.UBCorrectionPercentage = value;
                    // Logged only after the model has taken the value. A rejected entry reaches
                    // the catch first and is not logged.
                    logger.Info("UB Correction % set = {0}", value);
                }
                catch (System.Exception exc)
                {
                    // Restores the previous percentage. The exception is not rethrown, so the
                    // binding sees no error.
                    MODEL.MEAS.BalCalc.UBCorrectionPercentage = old;
                }
            }
        }
        public String VMLeftPlaneOneHoleHoleOneAngleOutputDegreesString
        {
            // String form of the left one-hole output angle with a degree sign appended. F0
            // formats with no decimals, so 12.3 shows as "12 °". It reads the same model field as
            // VMLeftOneHoleHoleOneAngleOutputDegrees, but rounds through string formatting instead
            // of Convert.ToInt32.
            get { return String.Format("{0:F0} °", RadiansToDegrees(MODEL.MEAS.BalCalc.LeftPlaneOneHoleHoleOneAngleOutput)); }
        }

        #endregion View Model Bindings


#endregion User Interface Properties
    }
}
