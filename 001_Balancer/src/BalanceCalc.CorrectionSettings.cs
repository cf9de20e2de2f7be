/*
 * Exposes the balancing calculation's correction settings for the left plane, the right plane and
 * static balance as properties a view can bind to. Most of them read and write fields of the
 * shared planes object, the three rotor fields or operatorCalibration. Setters store the value
 * first and then call NotifyPropertyChanged, and some also announce dependent properties so bound
 * views re-read them. The correction-mode setters drive the hole-pattern choice: the rotate-vector
 * mode forces a one-hole pattern and changes which pattern options report enabled. The right-plane
 * point-mass getters are computed on each read from correction moment vectors and radii, and they
 * raise no notifications themselves.
 */
using PhysicsUnits;
using Utilities;
using Balancer.Legacy;
using Balancer.Model;
using Balancer.ViewModel;


namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {

        #region ==== Properties: Left, Right and Static Balance(View) - Read/Write ====

        /// <summary>
        /// Point mass for the single hole of the right plane's one-hole pattern, found as
        /// correction moment divided by radius in model units. A new Mass is built on every read
        /// and nothing is cached.
        /// </summary>
        public Mass RightPlaneOneHoleHoleOnePointMassAtCorrectionRadius
        {
            get
            {
                Mass outputMass;
                // Radial holes use the rotor's physical radius; otherwise the hole's own axial
                // rotor radius is used. Example: a moment of 120 model units over a radius of 0.4
                // gives a mass of 300. The radial branch reads RightPlaneRotor.PhysicalRadius on
                // the rotor object, not the planes.RightPlane.PhysicalRadius that
                // RightPlaneRotorPhysicalRadius exposes.
                if (RightPlaneHoleOrientationIsRadial)
                {
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneOneHoleCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneRotor.PhysicalRadius.ModelUnitsValue };
                }
                else
                {
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneOneHoleCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue };
                }

                return outputMass;
            }
        }

        /// <summary>
        /// First hole of the right plane's two-hole pattern. It uses the same moment-over-radius
        /// rule with this hole's own moment vector and, when holes are not radial, its own axial
        /// radius.
        /// </summary>
        public Mass RightPlaneTwoHoleHoleOnePointMassAtCorrectionRadius
        {
            get
            {
                Mass outputMass;
                if (RightPlaneHoleOrientationIsRadial)
                {
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneTwoHoleHoleOneCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneRotor.PhysicalRadius.ModelUnitsValue };
                }
                else
                {
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneTwoHoleHoleOneCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue };
                }

                return outputMass;
            }
        }

        /// <summary>
        /// Second hole of the two-hole pattern, computed like the first but from the hole-two
        /// moment vector and the hole-two axial radius. The two holes can therefore get different
        /// masses from the same rotor.
        /// </summary>
        public Mass RightPlaneTwoHoleHoleTwoPointMassAtCorrectionRadius
        {
            get
            {
                Mass outputMass;
                if (RightPlaneHoleOrientationIsRadial)
                {
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneTwoHoleHoleTwoCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneRotor.PhysicalRadius.ModelUnitsValue };
                }
                else
                {
                   
                    outputMass = new Mass() { ModelUnitsValue = RightPlaneTwoHoleHoleTwoCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue };
                }
                return outputMass;
            }
        }

        /// <summary>
        /// Right-plane auto-pattern point mass: the auto-pattern moment magnitude divided by the
        /// rotor radius when holes are radial, and by the auto-pattern axial hole radius otherwise.
        /// </summary>
        public Mass RightPlaneAutoPatternPointMassAtCorrectionRadius
        {
            get { Mass outputMass;
                if (RightPlaneHoleOrientationIsRadial) 
                {outputMass = new Mass() {ModelUnitsValue = RightPlaneAutoPatternCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneRotor.PhysicalRadius.ModelUnitsValue}; }
                else
                {outputMass = new Mass () {ModelUnitsValue = RightPlaneAutoPatternCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue }; }
                return outputMass;
            }
        }

        /// <summary>
        /// Point mass for the right plane's unbalance-rotate correction. It takes the rotate
        /// correction moment vector and makes the same radius choice as the auto-pattern getter
        /// above.
        /// </summary>
        public Mass  RightPlaneUBRotatePointMassAtCorrectionRadius
        {
            get { Mass outputMass;
                if (RightPlaneHoleOrientationIsRadial)
                { outputMass = new Mass() { ModelUnitsValue = RightPlaneUBRotateCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneRotor.PhysicalRadius.ModelUnitsValue }; }
                else
                { outputMass = new Mass() { ModelUnitsValue = RightPlaneUBRotateCorrectionMomentVector.MomentUnit.ModelUnitsValue / RightPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue }; }
                return outputMass;
            }
        }

        #endregion ==== Properties: Left, Right and Static Balance(View) - Read/Write ====

        

        #region ==== Properties: Left, Right and Static Balance(View) - Read Only ====

        

        public UnitsVector2D LeftPlaneMomentVector
        {
            get { return _leftPlaneMomentVector; }
            // The setter is private, so only this class can change the left-plane moment.
            // NotifyPropertyChanged fires only when the value differs under UnitsVector2D's !=
            // operator, so reassigning an equal vector raises no event.
            private set
            {
                // Check if new value is the same as old value
                if (value != _leftPlaneMomentVector)
                {
                    _leftPlaneMomentVector = value;
                    NotifyPropertyChanged(() => LeftPlaneMomentVector);
                }
            }
        }

        /// <summary>
        /// Right-plane counterpart of LeftPlaneMomentVector, with the same private setter and
        /// change-only notification.
        /// </summary>
        public UnitsVector2D RightPlaneMomentVector
        {
            get { return _rightPlaneMomentVector; }
            private set
            {
                // Check if new value is the same as old value
                if (value != _rightPlaneMomentVector)
                {
                    _rightPlaneMomentVector = value;
                    NotifyPropertyChanged(() => RightPlaneMomentVector);
                }
            }
        }

        
        #endregion ==== Properties: Left, Right and Static Balance(View) - Read Only ====


        #region ==== Properties: Non-Logging(View) - Read/Write ====

        /// <summary>
        /// Stored in operatorCalibration rather than in planes, so one value serves every
        /// correction plane. The setter notifies on every assignment, even of an equal value.
        /// </summary>
        public double UBCorrectionPercentage
        {
            get
            {
                return operatorCalibration.unbalanceCorrectionPercentage;
            }
            set
            {
                operatorCalibration.unbalanceCorrectionPercentage = value;
                NotifyPropertyChanged(() => UBCorrectionPercentage);
            }
        }
        #endregion ==== Properties: Non-Logging(View) - Read/Write ====



        #region ==== Properties: Left, Right and Static Balance - Read Only ====

        /// <summary>
        /// Pass-through to planes.LeftPlane. Nothing is held in this class, so a read always
        /// returns the model's current orientation.
        /// </summary>
        public HoleOrientations LeftPlaneHoleOrientation
        {
            get { return planes.LeftPlane.HoleOrientation; }
            set
            {
                planes.LeftPlane.HoleOrientation = value;
                NotifyPropertyChanged(() => LeftPlaneHoleOrientation);
            }
        }

        /// <summary>
        /// Setting the right-plane orientation changes which radius the right-plane point-mass
        /// getters divide by. Only RightPlaneHoleOrientation itself is announced here.
        /// </summary>
        public HoleOrientations RightPlaneHoleOrientation
        {
            get { return planes.RightPlane.HoleOrientation;; }
            set
            {
                planes.RightPlane.HoleOrientation = value;
                NotifyPropertyChanged(() => RightPlaneHoleOrientation);
            }
        }

        /// <summary>
        /// Static-balance orientation, held in planes.StaticUnbalance.
        /// </summary>
        public HoleOrientations StaticBalanceHoleOrientation
        {
            get { return planes.StaticUnbalance.HoleOrientation;; }
            set
            {
                planes.StaticUnbalance.HoleOrientation = value;
                NotifyPropertyChanged(() => StaticBalanceHoleOrientation);
            }
        }

        /// <summary>
        /// The mode is written to the plane before the switch and the enable notifications. The
        /// IsEnabled getters read the mode back from planes, so they see the new value when views
        /// re-query.
        /// </summary>
        public UBCorrectionMode LeftPlaneUBCorrectionMode
        {
            get {   return planes.LeftPlane.UnbalanceCorrectionMode;  }
            set
            {
                planes.LeftPlane.UnbalanceCorrectionMode = value;
                NotifyPropertyChanged(() => LeftPlaneUBCorrectionMode);

                // Subtract and add modes leave the chosen hole pattern alone; only the
                // rotate-vector mode overrides it. Example: with a two-hole pattern selected,
                // choosing rotate sets the pattern to one hole. Switching back to add mass then
                // keeps one hole, because the earlier pattern is not remembered. Values not listed
                // in the switch leave the pattern unchanged.
                switch (value)
                {
                    case UBCorrectionMode.UBCorrectionSubMass:
                        break;
                    case UBCorrectionMode.UBCorrectionAddMass:
                        break;
                    case UBCorrectionMode.UBCorrectionRotateUBVector:
                        // Assigning through the property rather than planes directly also raises
                        // the pattern's own change notification.
                        LeftPlaneCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern;
                        break;
                }
                
                // The three IsEnabled properties have no setters and derive from the mode. They
                // are re-announced here on every mode change, whether or not their value changed.
                NotifyPropertyChanged(() => LeftPlaneCorrectionHolePatternOneHoleIsEnabled);
                NotifyPropertyChanged(() => LeftPlaneCorrectionHolePatternTwoHolesIsEnabled);
                NotifyPropertyChanged(() => LeftPlaneCorrectionHolePatternAutoPatternIsEnabled);
            }
        }

        /// <summary>
        /// Right-plane version of the mode setter: store the mode, notify, force a one-hole pattern
        /// for rotate mode, then re-announce the three pattern enable flags.
        /// </summary>
        public UBCorrectionMode RightPlaneUBCorrectionMode
        {
            get {   return planes.RightPlane.UnbalanceCorrectionMode;  }
            set
            {
                planes.RightPlane.UnbalanceCorrectionMode = value;
                NotifyPropertyChanged(() => RightPlaneUBCorrectionMode);

                // As on the left plane, only rotate mode replaces the right-plane hole pattern.
                switch (value)
                {
                    case UBCorrectionMode.UBCorrectionSubMass:
                        break;
                    case UBCorrectionMode.UBCorrectionAddMass:
                        break;
                    case UBCorrectionMode.UBCorrectionRotateUBVector:
                        RightPlaneCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern;
                        break;
                }
                
                NotifyPropertyChanged(() => RightPlaneCorrectionHolePatternOneHoleIsEnabled);
                NotifyPropertyChanged(() => RightPlaneCorrectionHolePatternTwoHolesIsEnabled);
                NotifyPropertyChanged(() => RightPlaneCorrectionHolePatternAutoPatternIsEnabled);
            }
        }

        /// <summary>
        /// Static-balance version of the same mode rules, working on planes.StaticUnbalance.
        /// </summary>
        public UBCorrectionMode StaticBalanceUBCorrectionMode
        {
            get { return planes.StaticUnbalance.UnbalanceCorrectionMode; }
            set
            {
                planes.StaticUnbalance.UnbalanceCorrectionMode = value;
                NotifyPropertyChanged(() => StaticBalanceUBCorrectionMode);

                switch (value)
                {
                    case UBCorrectionMode.UBCorrectionSubMass:
                        break;
                    case UBCorrectionMode.UBCorrectionAddMass:
                        break;
                    case UBCorrectionMode.UBCorrectionRotateUBVector:
                        // This assigns through StaticBalanceCorrectionHolePattern, so bound views
                        // are also told the pattern changed.
                        StaticBalanceCorrectionHolePattern = CorrectionHolePatterns.OneHolePattern;
                        break;
                }
         
                // Re-announced after the switch so the static-balance pattern options match the
                // new mode.
                NotifyPropertyChanged(() => StaticBalanceCorrectionHolePatternOneHoleIsEnabled);
                NotifyPropertyChanged(() => StaticBalanceCorrectionHolePatternTwoHolesIsEnabled);
                NotifyPropertyChanged(() => StaticBalanceCorrectionHolePatternAutoPatternIsEnabled);
            }
        }

        /// <summary>
        /// The enable flags only inform the view; this setter stores whatever pattern it is given
        /// and notifies.
        /// </summary>
        public CorrectionHolePatterns LeftPlaneCorrectionHolePattern
        {
            get { return planes.LeftPlane.HolePattern; }
            set
            {
                planes.LeftPlane.HolePattern = value;
                NotifyPropertyChanged(() => LeftPlaneCorrectionHolePattern);
            }
        }
        
        public CorrectionHolePatterns RightPlaneCorrectionHolePattern
        {
            get { return planes.RightPlane.HolePattern; }
            set
            {
                planes.RightPlane.HolePattern = value;
                NotifyPropertyChanged(() => RightPlaneCorrectionHolePattern);
            }
        }
        
        public CorrectionHolePatterns StaticBalanceCorrectionHolePattern
        {
            get { return planes.StaticUnbalance.HolePattern;  }
            set
            {
                planes.StaticUnbalance.HolePattern = value;
                NotifyPropertyChanged(() => StaticBalanceCorrectionHolePattern);
            }
        }


        /// <summary>
        /// The one-hole option is enabled in every mode, which lets rotate mode fall back to it.
        /// </summary>
        public bool LeftPlaneCorrectionHolePatternOneHoleIsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// False only in rotate-vector mode. The left mode setter raises this property's
        /// notification.
        /// </summary>
        public bool LeftPlaneCorrectionHolePatternTwoHolesIsEnabled
        {
            get { return !(LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        /// <summary>
        /// Same rule as the two-hole flag: the auto pattern is offered in every mode except
        /// rotate-vector.
        /// </summary>
        public bool LeftPlaneCorrectionHolePatternAutoPatternIsEnabled
        {
            get { return !(LeftPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        /// <summary>
        /// Right-plane one-hole option, enabled in every mode.
        /// </summary>
        public bool RightPlaneCorrectionHolePatternOneHoleIsEnabled
        {
            get { return true; }
        }

        public bool StaticBalanceCorrectionHolePatternOneHoleIsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// On the right plane, two holes are unavailable only in rotate mode.
        /// </summary>
        public bool RightPlaneCorrectionHolePatternTwoHolesIsEnabled
        {
            get { return !(RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        public bool StaticBalanceCorrectionHolePatternTwoHolesIsEnabled
        {
            get { return !(StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        public bool RightPlaneCorrectionHolePatternAutoPatternIsEnabled
        {
            get { return !(RightPlaneUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        public bool StaticBalanceCorrectionHolePatternAutoPatternIsEnabled
        {
            get { return !(StaticBalanceUBCorrectionMode == UBCorrectionMode.UBCorrectionRotateUBVector); }
        }

        /// <summary>
        /// Angle for the single hole of the left one-hole pattern. It is stored in planes.LeftPlane
        /// with no range check or wrapping in this class.
        /// </summary>
        public double LeftOneHoleHoleOneInputAngle
        {
            get { return planes.LeftPlane.OneHoleHoleOneAngleInput; }
            set
            {
                planes.LeftPlane.OneHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => LeftOneHoleHoleOneInputAngle);
            }
        }

        //Two Hole Pattern Holes for Left Plane
        public double LeftTwoHoleHoleOneInputAngle
        {
            get { return planes.LeftPlane.TwoHoleHoleOneAngleInput; }
            set
            {
                planes.LeftPlane.TwoHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => LeftTwoHoleHoleOneInputAngle);
            }
        }
        public double LeftTwoHoleHoleTwoInputAngle
        {
            get { return planes.LeftPlane.TwoHoleHoleTwoAngleInput; }
            set
            {
                planes.LeftPlane.TwoHoleHoleTwoAngleInput = value;
                NotifyPropertyChanged(() => LeftTwoHoleHoleTwoInputAngle);
            }
        }

        //Left UB Rotate Correction
        public Moment LeftUBRotateDesiredResultInputMagnitude
        {
            // Only a raw number is kept in planes.LeftPlane.HeavyMetalInputMagnitude, so each read
            // wraps it in a new Moment.
            get { return new Moment(planes.LeftPlane.HeavyMetalInputMagnitude); }
            set
            {
                // Only ModelUnitsValue is stored; the Moment object passed in is not kept.
                planes.LeftPlane.HeavyMetalInputMagnitude = value.ModelUnitsValue;
                NotifyPropertyChanged(() => LeftUBRotateDesiredResultInputMagnitude);
            }
        }
        /// <summary>
        /// Angle that pairs with the magnitude above to give the desired result of the left rotate
        /// correction.
        /// </summary>
        public double LeftUBRotateDesiredResultInputAngle
        {
            get { return planes.LeftPlane.HeavyMetalInputAngle; }
            set
            {
                planes.LeftPlane.HeavyMetalInputAngle = value;
                NotifyPropertyChanged(() => LeftUBRotateDesiredResultInputAngle);
            }
        }

        //ONE Hole Pattern form RHS
        //Angle
        public double RightOneHoleHoleOneInputAngle
        {
            get { return planes.RightPlane.OneHoleHoleOneAngleInput; }
            set
            {
                planes.RightPlane.OneHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => RightOneHoleHoleOneInputAngle);
            }
        }
        //Two Hole Pattern Holes for Right Plane
        public double RightTwoHoleHoleOneInputAngle
        {
            get { return planes.RightPlane.TwoHoleHoleOneAngleInput; }
            set
            {
                planes.RightPlane.TwoHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => RightTwoHoleHoleOneInputAngle);
            }
        }
        public double RightTwoHoleHoleTwoInputAngle
        {
            get { return planes.RightPlane.TwoHoleHoleTwoAngleInput; }
            set
            {
                planes.RightPlane.TwoHoleHoleTwoAngleInput = value;
                NotifyPropertyChanged(() => RightTwoHoleHoleTwoInputAngle);
            }
        }

        //Right UB Rotate Correction
        public Moment RightUBRotateDesiredResultInputMagnitude
        {
            // Stored as a raw number, like the left side. A read wraps
            // planes.RightPlane.HeavyMetalInputMagnitude in a new Moment, and a write keeps only
            // ModelUnitsValue.
            get { return new Moment(planes.RightPlane.HeavyMetalInputMagnitude); }
            set
            {
                planes.RightPlane.HeavyMetalInputMagnitude = value.ModelUnitsValue;
                NotifyPropertyChanged(() => RightUBRotateDesiredResultInputMagnitude);
            }
        }
        public double RightUBRotateDesiredResultInputAngle
        {
            get { return planes.RightPlane.HeavyMetalInputAngle; }
            set
            {
                planes.RightPlane.HeavyMetalInputAngle = value;
                NotifyPropertyChanged(() => RightUBRotateDesiredResultInputAngle);
            }
        }

        /// <summary>
        /// The static-balance hole and rotate inputs below pass through to planes.StaticUnbalance
        /// in the same way as the left and right planes.
        /// </summary>
        public double StaticBalanceOneHoleHoleOneInputAngle
        {
            get { return planes.StaticUnbalance.OneHoleHoleOneAngleInput; }
            set
            {
                planes.StaticUnbalance.OneHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => StaticBalanceOneHoleHoleOneInputAngle);
            }
        }

        public double StaticBalanceTwoHoleHoleOneInputAngle
        {
            get { return planes.StaticUnbalance.TwoHoleHoleOneAngleInput; }
            set
            {
                planes.StaticUnbalance.TwoHoleHoleOneAngleInput = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneInputAngle);
            }
        }
        public double StaticBalanceTwoHoleHoleTwoInputAngle
        {
            get { return planes.StaticUnbalance.TwoHoleHoleTwoAngleInput; }
            set
            {
                planes.StaticUnbalance.TwoHoleHoleTwoAngleInput = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoInputAngle);
            }
        }
        public Moment StaticBalanceUBRotateDesiredResultInputMagnitude
        {
            // A new Moment is built from the stored number on each read.
            get { return new Moment(planes.StaticUnbalance.HeavyMetalInputMagnitude); }
            set
            {
                planes.StaticUnbalance.HeavyMetalInputMagnitude = value.ModelUnitsValue;
                NotifyPropertyChanged(() => StaticBalanceUBRotateDesiredResultInputMagnitude);
            }
        }

        public double StaticBalanceUBRotateDesiredResultInputAngle
        {
            get { return planes.StaticUnbalance.HeavyMetalInputAngle; }
            set
            {
                planes.StaticUnbalance.HeavyMetalInputAngle = value;
                NotifyPropertyChanged(() => StaticBalanceUBRotateDesiredResultInputAngle);
            }
        }
        #endregion ==== Properties: Left, Right and Static Balance - Read Only ====

        
        #region ==== Properties: Left, Right and Static Balance(Model) - Read/Write ====
        
        /// <summary>
        /// The setter replaces the whole rotor reference, then announces the rotor and each of its
        /// derived view properties so bound fields re-read from the new rotor. There is no equality
        /// check, so every assignment notifies.
        /// </summary>
        public Legacy.Rotor LeftPlaneRotor
        {
            get { return _leftPlaneRotor; }
            set
            {
                _leftPlaneRotor = value;
                NotifyPropertyChanged(() => LeftPlaneRotor);
                // These derived properties have their own setters, but replacing the rotor does
                // not call them, so they are notified explicitly here.
                NotifyPropertyChanged(() => LeftPlaneRotorStartAngle);
                NotifyPropertyChanged(() => LeftPlaneRotorEndAngle);
                NotifyPropertyChanged(() => LeftPlaneRotorPhysicalRadius);
                NotifyPropertyChanged(() => LeftPlaneRotorDensity);
                NotifyPropertyChanged(() => LeftPlaneRotorThickness);
                NotifyPropertyChanged(() => LeftPlaneRotorCorrectionRadius);
            }
        }

        /// <summary>
        /// Right-plane rotor replacement, with the same notification list.
        /// </summary>
        public Legacy.Rotor RightPlaneRotor
        {
            get { return _rightPlaneRotor; }
            set
            {
                _rightPlaneRotor = value;
                NotifyPropertyChanged(() => RightPlaneRotor);
                NotifyPropertyChanged(() => RightPlaneRotorStartAngle);
                NotifyPropertyChanged(() => RightPlaneRotorEndAngle);
                NotifyPropertyChanged(() => RightPlaneRotorPhysicalRadius);
                NotifyPropertyChanged(() => RightPlaneRotorDensity);
                NotifyPropertyChanged(() => RightPlaneRotorThickness);
                NotifyPropertyChanged(() => RightPlaneRotorCorrectionRadius);
            }
        }

        /// <summary>
        /// Static-balance rotor replacement, notified like the other two rotors.
        /// </summary>
        public Legacy.Rotor StaticBalanceRotor
        {
            get { return _staticBalanceRotor; }
            set
            {
                _staticBalanceRotor = value;
                NotifyPropertyChanged(() => StaticBalanceRotor);
                NotifyPropertyChanged(() => StaticBalanceRotorStartAngle);
                NotifyPropertyChanged(() => StaticBalanceRotorEndAngle);
                NotifyPropertyChanged(() => StaticBalanceRotorPhysicalRadius);
                NotifyPropertyChanged(() => StaticBalanceRotorDensity);
                NotifyPropertyChanged(() => StaticBalanceRotorThickness);
                NotifyPropertyChanged(() => StaticBalanceRotorCorrectionRadius);
            }
        }
        
        /// <summary>
        /// Reads and writes go through the _leftPlaneRotor field, not planes. They therefore follow
        /// whichever rotor was last assigned through LeftPlaneRotor.
        /// </summary>
        public double LeftPlaneRotorStartAngle
        {
            get { return _leftPlaneRotor.StartAngle; }
            set
            {
                _leftPlaneRotor.StartAngle = value;
                NotifyPropertyChanged(() => LeftPlaneRotorStartAngle);
            }
        }

        /// <summary>
        /// Right-plane start angle, read from and written to the current _rightPlaneRotor.
        /// </summary>
        public double RightPlaneRotorStartAngle
        {
            get { return _rightPlaneRotor.StartAngle; }
            set
            {
                _rightPlaneRotor.StartAngle = value;
                NotifyPropertyChanged(() => RightPlaneRotorStartAngle);
            }
        }

        public double StaticBalanceRotorStartAngle
        {
            get { return _staticBalanceRotor.StartAngle; }
            set
            {
                _staticBalanceRotor.StartAngle = value;
                NotifyPropertyChanged(() => StaticBalanceRotorStartAngle);
            }
        }

        /// <summary>
        /// End angle of the left rotor, read and written on the current _leftPlaneRotor.
        /// </summary>
        public double LeftPlaneRotorEndAngle
        {
            get { return _leftPlaneRotor.EndAngle; }
            set
            {
                _leftPlaneRotor.EndAngle = value;
                NotifyPropertyChanged(() => LeftPlaneRotorEndAngle);
            }
        }

        public double RightPlaneRotorEndAngle
        {
            get { return _rightPlaneRotor.EndAngle; }
            set
            {
                _rightPlaneRotor.EndAngle = value;
                NotifyPropertyChanged(() => RightPlaneRotorEndAngle);
            }
        }

        public double StaticBalanceRotorEndAngle
        {
            get { return _staticBalanceRotor.EndAngle; }
            set
            {
                _staticBalanceRotor.EndAngle = value;
                NotifyPropertyChanged(() => StaticBalanceRotorEndAngle);
            }
        }

        /// <summary>
        /// The physical radius comes from planes.LeftPlane, not from _leftPlaneRotor, even though
        /// LeftPlaneRotor's setter announces it.
        /// </summary>
        public Length LeftPlaneRotorPhysicalRadius
        {
            get { return planes.LeftPlane.PhysicalRadius; }
            set
            {
                planes.LeftPlane.PhysicalRadius = value;
                NotifyPropertyChanged(() => LeftPlaneRotorPhysicalRadius);
            }
        }

        public Length RightPlaneRotorPhysicalRadius
        {
            get { return planes.RightPlane.PhysicalRadius; }
            set
            {
                planes.RightPlane.PhysicalRadius = value;
                NotifyPropertyChanged(() => RightPlaneRotorPhysicalRadius);
            }
        }

        /// <summary>
        /// Static-balance physical radius, held in planes.StaticUnbalance.
        /// </summary>
        public Length StaticBalanceRotorPhysicalRadius
        {
            get { return planes.StaticUnbalance.PhysicalRadius; }
            set
            {
                planes.StaticUnbalance.PhysicalRadius = value;
                NotifyPropertyChanged(() => StaticBalanceRotorPhysicalRadius);
            }
        }

        /// <summary>
        /// Density of the left plane's material, stored as a MaterialSIDensities value in
        /// planes.LeftPlane.
        /// </summary>
        public MaterialSIDensities LeftPlaneRotorDensity
        {
            get { return planes.LeftPlane.Density; }
            set
            {
                planes.LeftPlane.Density = value;
                NotifyPropertyChanged(() => LeftPlaneRotorDensity);
            }
        }

        public MaterialSIDensities RightPlaneRotorDensity
        {
            get { return planes.RightPlane.Density; }
            set
            {
                planes.RightPlane.Density = value;
                NotifyPropertyChanged(() => RightPlaneRotorDensity);
            }
        }

        public MaterialSIDensities StaticBalanceRotorDensity
        {
            get { return planes.StaticUnbalance.Density; }
            set
            {
                planes.StaticUnbalance.Density = value;
                NotifyPropertyChanged(() => StaticBalanceRotorDensity);
            }
        }

        /// <summary>
        /// Thickness is kept as a raw number in planes.LeftPlane. The getter wraps it in a new
        /// Length on each read, and the setter stores only value.ModelUnitsValue.
        /// </summary>
        public Length LeftPlaneRotorThickness
        {
            get { return new Length(planes.LeftPlane.Thickness); }
            set
            {
                planes.LeftPlane.Thickness = value.ModelUnitsValue;
                NotifyPropertyChanged(() => LeftPlaneRotorThickness);
            }
        }

        #endregion ==== Properties: Left, Right and Static Balance(Model) - Read/Write ====
    }
}
