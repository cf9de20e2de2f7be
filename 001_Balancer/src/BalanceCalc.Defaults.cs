using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using Balancer.Legacy;
using PhysicsUnits;
using NLog;
using Utilities;
using MathNet.Numerics.LinearAlgebra;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Windows.Threading;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Windows.Forms;
using MathNet.Numerics;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        #region Static Balance Values
        /// <summary>
        /// Sets all the default static balance settings.
        /// </summary>
        public void SetDefaultStaticBalanceSettings()
        {
            // Static defaults also reset tolerances, and that resets the whole rotor object, not
            // only static values.
            SetDefaultStaticBalanceValues();
            SetDefaultToleranceValues();
        }
        /// <summary>
        /// Used to set the static balance values for the UI.
        /// </summary>
        private void SetDefaultStaticBalanceValues()
        {
            // This default matches the default PhysicalRadius given to each plane rotor in
            // SetDefaultRotorValues.
            StaticUnbalanceCorrectionRadius = new Length(_staticBalanceCorrectionRadiusDefaultValue);
        }
        #endregion
        #region Couple Balance Values
        /// <summary>
        /// Sets all of the default couple balance settings.
        /// </summary>
        public void SetDefaultCoupleSettings()
        {
            SetDefaultCoupleValues();
            SetDefaultCoupleValues();
        }
        /// <summary>
        /// Used to set the couple balance values for the UI.
        /// </summary>
        private void SetDefaultCoupleValues()
        {
            CoupleCorrectionRadius = new Length(_coupleCorrectionRadiusDefaultValue);
            CoupleSpacing = new Length(_coupleSpacingDefaultValue);
        }
        #endregion
        #region Sector Values
        /// <summary>
        /// Sets all of the default sector settings.
        /// </summary>
        public void SetDefaultSectorSettings()
        {
            SetDefaultSectorValues();
        }
        /// <summary>
        /// Used to set the sector settings.
        /// </summary>
        private void SetDefaultSectorValues()
        {
            // Sector quantization is switched off for all five planes. Each setter raises a
            // notification only if the flag was on.
            LeftProBalSectorQuantizationOn = false;
            RightProBalSectorQuantizationOn = false;
            StaticUnbalanceProBalSectorQuantizationOn = false;
            LeftCoupleProBalQuantizationOn = false;
            RightCoupleProBalQuantizationOn = false;
        }
        #endregion
        #region Tolerance Values
        /// <summary>
        /// Sets all of the tolerance values for the UI
        /// </summary>
        public void SetDefaultToleranceSettings()
        {
            SetDefaultToleranceValues();
        }
        /// <summary>
        /// Resets the rotor to its default tolerance values.
        /// </summary>
        private void SetDefaultToleranceValues()
        {
            // Tolerances are held by the rotor, so restoring them resets every value the rotor
            // keeps.
            rotor.Reset();
        }
        #endregion
        #region Drill Orientation Values
        /// <summary>
        /// Set all drill orientation values to their defaults.
        /// </summary>
        public void SetDefaultDrillOrientationSettings()
        {
            SetDefaultDrillOrientationValues();
        }
        /// <summary>
        /// Set all drill orientation values to their defaults.
        /// </summary>
        private void SetDefaultDrillOrientationValues()
        {
            // Radial orientation makes the point-mass getters divide by the rotor's physical
            // radius instead of an axial hole radius.
            LeftPlaneHoleOrientation = HoleOrientations.Radial;
            RightPlaneHoleOrientation = HoleOrientations.Radial;
        }
        #endregion
        #region Rotor Values
        /// <summary>
        /// Sets all of the default rotor settings for each of the different rotors.
        /// </summary>
        public void SetDefaultRotorSettings()
        {
            SetDefaultRotorValues();
        }
        /// <summary>
        /// Sets all of the default rotor values for each of the different balance planes.
        /// </summary>
        private void SetDefaultRotorValues()
        {
            // Equal start and end angles of zero are the default for every plane rotor.
            LeftPlaneRotor.StartAngle = 0.0000;
            LeftPlaneRotor.EndAngle = 0.0000;
            LeftPlaneRotor.PhysicalRadius = new Length(0.0889);
            LeftPlaneRotor.Thickness = new Length(0.0508);
            // All three rotors default to steel density.
            LeftPlaneRotor.Density = Model.MaterialSIDensities.Steel;

            RightPlaneRotor.StartAngle = 0.0000;
            RightPlaneRotor.EndAngle = 0.0000;
            RightPlaneRotor.PhysicalRadius = new Length(0.0889);
            RightPlaneRotor.Thickness = new Length(0.0508);
            RightPlaneRotor.Density = Model.MaterialSIDensities.Steel;

            StaticBalanceRotor.StartAngle = 0.0000;
            StaticBalanceRotor.EndAngle = 0.0000;
            StaticBalanceRotor.PhysicalRadius = new Length(0.0889);
            StaticBalanceRotor.Thickness = new Length(0.0508);
            StaticBalanceRotor.Density = Model.MaterialSIDensities.Steel;
            
            // Changes made through a rotor raise no change for these properties. Each rotor is
            // therefore re-announced so bindings re-read all of its values.
            NotifyPropertyChanged<Rotor>(() => LeftPlaneRotor);
            NotifyPropertyChanged<Rotor>(() => RightPlaneRotor);
            NotifyPropertyChanged<Rotor>(() => StaticBalanceRotor);
        }
        #endregion
        #region Hole Angle Values
        /// <summary>
        /// Sets the hole drilling input angles back to zero.
        /// </summary>
        public void SetDefaultHoleAngleSettings()
        {
            SetDefaultHoleAngleValues();
        }
        /// <summary>
        /// Sets the hole drilling input angles back to zero.
        /// </summary>
        private void SetDefaultHoleAngleValues()
        {
            // All nine input angles for one-hole and two-hole drilling are reset to zero across
            // the left, right and static planes.
            LeftOneHoleHoleOneInputAngle = 0.0000;
            LeftTwoHoleHoleOneInputAngle = 0.0000;
            LeftTwoHoleHoleTwoInputAngle = 0.0000;
            RightOneHoleHoleOneInputAngle = 0.0000;
            RightTwoHoleHoleOneInputAngle = 0.0000;
            RightTwoHoleHoleTwoInputAngle = 0.0000;
            StaticBalanceOneHoleHoleOneInputAngle = 0.0000;
            StaticBalanceTwoHoleHoleOneInputAngle = 0.0000;
            StaticBalanceTwoHoleHoleTwoInputAngle = 0.0000;
        }
        /// <summary>
        /// Clears the desired result magnitude and angle for unbalance rotation on the left, right
        /// and static planes.
        /// </summary>
        private void SetDefaultUBRotateValues()
        {
            LeftUBRotateDesiredResultInputMagnitude = new Moment(0);
            LeftUBRotateDesiredResultInputAngle = 0;

            RightUBRotateDesiredResultInputMagnitude = new Moment(0);
            RightUBRotateDesiredResultInputAngle = 0;

            StaticBalanceUBRotateDesiredResultInputMagnitude = new Moment(0);
            StaticBalanceUBRotateDesiredResultInputAngle = 0;
        }
        #endregion

        /// <summary>
        /// This is a reference to the left-hand plane hole list that we generate.
        /// </summary>
        public List<DrilledHole> LeftPlaneOneHoleCorrectionHoleList
        {
            get { return _leftPlaneOneHoleCorrectionHoleList; }
            // This setter notifies even when the same list is assigned again. List<T> raises
            // nothing when changed in place, so the UI sees new holes only when a list is assigned
            // here.
            set { _leftPlaneOneHoleCorrectionHoleList = value; NotifyPropertyChanged(() => LeftPlaneOneHoleCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the right-hand plane hole list that we generate.
        /// </summary>
        public List<DrilledHole> RightPlaneOneHoleCorrectionHoleList
        {
            get { return _rightPlaneOneHoleCorrectionHoleList; }
            set { _rightPlaneOneHoleCorrectionHoleList = value; NotifyPropertyChanged(() => RightPlaneOneHoleCorrectionHoleList);}
        }
        /// <summary>
        /// This is a reference to the static-unbalance hole list that we generate. 
        /// </summary>
        public List<DrilledHole> StaticBalanceOneHoleCorrectionHoleList
        {
            get { return _staticBalanceOneHoleCorrectionHoleList; }
            set { _staticBalanceOneHoleCorrectionHoleList = value; NotifyPropertyChanged(() => StaticBalanceOneHoleCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the left-hand plane two hole list that we generate. 
        /// </summary>
        public List<DrilledHole> LeftPlaneTwoHolesCorrectionHoleList
        {
            get { return _leftPlaneTwoHolesCorrectionHoleList; }
            set { _leftPlaneTwoHolesCorrectionHoleList = value; NotifyPropertyChanged(() => LeftPlaneTwoHolesCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the right-hand plane two hole list that we generate. 
        /// </summary>
        public List<DrilledHole> RightPlaneTwoHolesCorrectionHoleList
        {
            get { return _rightPlaneTwoHolesCorrectionHoleList; }
            set { _rightPlaneTwoHolesCorrectionHoleList = value; NotifyPropertyChanged(() => RightPlaneTwoHolesCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the static-unbalance two hole list that we generate. 
        /// </summary>
        public List<DrilledHole> StaticBalanceTwoHolesCorrectionHoleList
        {
            get { return _staticBalanceTwoHolesCorrectionHoleList; }
            set { _staticBalanceTwoHolesCorrectionHoleList = value; NotifyPropertyChanged(() => StaticBalanceTwoHolesCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the left-hand plane auto pattern hole list that we generate.
        /// </summary>
        public List<DrilledHole> LeftPlaneAutoPatternCorrectionHoleList
        {
            get { return _leftPlaneAutoPatternCorrectionHoleList; }
            set
            {
                // The list is stored before either notification, so handlers see the new list when
                // they run.
                _leftPlaneAutoPatternCorrectionHoleList = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternCorrectionHoleList);
                // LeftPlaneAutoPatternIsNotOneHole is announced here as well, so a list change
                // also refreshes the bound result for that property.
                NotifyPropertyChanged(() => LeftPlaneAutoPatternIsNotOneHole);
            }
        }
        /// <summary>
        /// This is a reference to the right-hand plane auto pattern hole list that we generate.
        /// </summary>
        public List<DrilledHole> RightPlaneAutoPatternCorrectionHoleList
        {
            get { return _rightPlaneAutoPatternCorrectionHoleList; }
            set
            {
                // The new list is stored first, then both the list and
                // RightPlaneAutoPatternIsNotOneHole are announced.
                _rightPlaneAutoPatternCorrectionHoleList = value;
                NotifyPropertyChanged(() => RightPlaneAutoPatternCorrectionHoleList);
                NotifyPropertyChanged(() => RightPlaneAutoPatternIsNotOneHole);
            }
        }
        /// <summary>
        /// This is a reference to the static-unbalance auto pattern hole list that we generate.
        /// </summary>
        public List<DrilledHole> StaticBalanceAutoPatternCorrectionHoleList
        {
            get { return _staticBalanceAutoPatternCorrectionHoleList; }
            set
            {
                // The new list is stored first, then both the list and
                // StaticBalanceAutoPatternIsNotOneHole are announced.
                _staticBalanceAutoPatternCorrectionHoleList = value;
                NotifyPropertyChanged(() => StaticBalanceAutoPatternCorrectionHoleList);
                NotifyPropertyChanged(() => StaticBalanceAutoPatternIsNotOneHole);
            }
        }
        /// <summary>
        /// This is a reference to the left-hand plane unbalance-rotate hole list that we generate.
        /// </summary>
        public List<DrilledHole> LeftPlaneUBRotateCorrectionHoleList
        {
            get { return _leftPlaneUBRotateCorrectionHoleList; }
            set { _leftPlaneUBRotateCorrectionHoleList = value; NotifyPropertyChanged(() => LeftPlaneUBRotateCorrectionHoleList);}
        }
        /// <summary>
        /// This is a reference to the right-hand plane unbalance-rotate hole list that we generate.
        /// </summary>
        public List<DrilledHole> RightPlaneUBRotateCorrectionHoleList
        {
            get { return _rightPlaneUBRotateCorrectionHoleList; }
            set { _rightPlaneUBRotateCorrectionHoleList = value; NotifyPropertyChanged(() => RightPlaneUBRotateCorrectionHoleList); }
        }
        /// <summary>
        /// This is a reference to the static-unbalance unbalance-rotate hole list that we generate.
        /// </summary>
        public List<DrilledHole> StaticBalanceUBRotateCorrectionHoleList
        {
            get { return _staticBalanceUBRotateCorrectionHoleList; }
            set { _staticBalanceUBRotateCorrectionHoleList = value; NotifyPropertyChanged(() => StaticBalanceUBRotateCorrectionHoleList); }
        }
        #region Properties used to determine if sector quantization settings are on
        /// <summary>
        /// Gets and sets the left plane's sector quantization.
        /// </summary>
        public bool LeftProBalSectorQuantizationOn
        {
            // The flag is read straight from the plane object, so a change made to
            // planes.LeftPlane directly raises no notification here.
            get { return planes.LeftPlane.SectorQuantization; }
            set
            {
                // The check avoids raising a notification when the value is unchanged. The state
                // lives on the plane object, not in a field of this class.
                if (value != planes.LeftPlane.SectorQuantization)
                {
                    planes.LeftPlane.SectorQuantization = value;
                    NotifyPropertyChanged(() => LeftProBalSectorQuantizationOn);
                }
            }
        }
        /// <summary>
        /// Gets and sets the right plane's sector quantization.
        /// </summary>
        public bool RightProBalSectorQuantizationOn
        {
            get { return planes.RightPlane.SectorQuantization; }
            set
            {
                if (value != planes.RightPlane.SectorQuantization)
                {
                    planes.RightPlane.SectorQuantization = value;
                    NotifyPropertyChanged(() => RightProBalSectorQuantizationOn);
                }
            }
        }
        /// <summary>
        /// Gets and sets the left couple's quantization.
        /// </summary>
        public bool LeftCoupleProBalQuantizationOn
        {
            get { return planes.LeftCouple.SectorQuantization; }
            set
            {
                if (value != planes.LeftCouple.SectorQuantization)
                {
                    planes.LeftCouple.SectorQuantization = value;
                    NotifyPropertyChanged(() => LeftCoupleProBalQuantizationOn);
                }
            }
        }
        /// <summary>
        /// Gets and sets the right couple's quantization.
        /// </summary>
        public bool RightCoupleProBalQuantizationOn
        {
            get { return planes.RightCouple.SectorQuantization; }
            set
            {
                if (value != planes.RightCouple.SectorQuantization)
                {
                    planes.RightCouple.SectorQuantization = value;
                    NotifyPropertyChanged(() => RightCoupleProBalQuantizationOn);
                }
            }
        }
        /// <summary>
        /// Gets and sets the static-unbalance sector quantization.
        /// </summary>
        public bool StaticUnbalanceProBalSectorQuantizationOn
        {
            get { return planes.StaticUnbalance.SectorQuantization; }
            set
            {
                if (value != planes.StaticUnbalance.SectorQuantization)
                {
                    planes.StaticUnbalance.SectorQuantization = value;
                    NotifyPropertyChanged(() => StaticUnbalanceProBalSectorQuantizationOn);
                }
            }
        }
        #endregion
        #region Properties used to determine the number of sectors
        /// <summary>
        /// Gets or sets the left plane's number of sectors.
        /// </summary>
        public int LeftPlaneProBalNumSectors
        {
            // The sector count is stored on the plane object. Only counts accepted by
            // IsValidNumberOfSectors are written.
            get { return planes.LeftPlane.SectorCount; }
            set
            {
                // An invalid count is logged and ignored without an exception, so the previous
                // SectorCount is kept. No notification is raised, so a bound control is not told
                // to revert the rejected entry. The warning text gives the range as 3 to 360.
                if (!IsValidNumberOfSectors(value))
                {
                    logger.Warn("Attempted to Set Invalid number of sectors: Range = 3-360");
                }
                else if (value != planes.LeftPlane.SectorCount)
                {
                    planes.LeftPlane.SectorCount = value;
                    NotifyPropertyChanged(() => LeftPlaneProBalNumSectors);
                }
            }
        }
        /// <summary>
        /// Gets or sets the right plane's number of sectors.
        /// </summary>
        public int RightPlaneProBalNumSectors
        {
            get { return planes.RightPlane.SectorCount; }
            set
            {
                if (!IsValidNumberOfSectors(value))
                {
                    logger.Warn("Attempted to Set Invalid number of sectors: Range = 3-360");
                }
                else if (value != planes.RightPlane.SectorCount)
                {
                    planes.RightPlane.SectorCount = value;
                    NotifyPropertyChanged(() => RightPlaneProBalNumSectors);
                }
            }
        }
        /// <summary>
        /// Gets or sets the static-unbalance's number of sectors.
        /// </summary>
        public int StaticUnbalanceProBalNumSectors
        {
            get { return planes.StaticUnbalance.SectorCount; }
            set
            {
                if (!IsValidNumberOfSectors(value))
                {
                    logger.Warn("Attempted to Set Invalid number of sectors: Range = 3-360");
                }
                else
                {
                    // Same rule as the other planes: the count is written and announced only when
                    // it is valid and different.
                    if (value != planes.StaticUnbalance.SectorCount)
                    {
                        planes.StaticUnbalance.SectorCount = value;
                        NotifyPropertyChanged(() => StaticUnbalanceProBalNumSectors);
                    }
                }
            }
        }
        /// <summary>
        /// Gets and sets left couple's number of sectors.
        /// </summary>
        public int LeftCoupleProBalNumSectors
        {
            get { return planes.LeftCouple.SectorCount; }
            set
            {
                if (!IsValidNumberOfSectors(value))
                {
                    logger.Warn("Attempted to Set Invalid number of sectors: Range = 3-360");
                }
                else if (value != planes.LeftCouple.SectorCount)
                {
                    planes.LeftCouple.SectorCount = value;
                    NotifyPropertyChanged(() => LeftCoupleProBalNumSectors);
                }
            }
        }
        /// <summary>
        /// Gets and sets right couple's number of sectors.
        /// </summary>
        public int RightCoupleProBalNumSectors
        {
            get { return planes.RightCouple.SectorCount; }
            set
            {
                if (!IsValidNumberOfSectors(value))
                    logger.Warn("Attempted to Set Invalid number of sectors: Range = 3-360");
                else if (value != planes.RightCouple.SectorCount)
                {
                    planes.RightCouple.SectorCount = value;
                    NotifyPropertyChanged(() => RightCoupleProBalNumSectors);
                }
            }
        }
        #endregion

        #region Properties used to determine the mass vectors.
        /// <summary>
        /// This is read-only from outside, and the code shown raises no change notification for it.
        /// </summary>
        public UnitsVector2D UnbalanceMomentVector { get { return _unbalanceMomentVector; } }
        #endregion
        #region Properties used to determine up the corrections radii given
        /// <summary>
        /// Gets and sets the static unbalance correction radius.
        /// </summary>
        public Length StaticUnbalanceCorrectionRadius
        {
            // A new Length is built from the stored double on every read. The value itself lives
            // in planes.StaticUnbalance.CorrectionRadius, and only the setter below writes it and
            // raises the notification.
            get { return new Length(planes.StaticUnbalance.CorrectionRadius); }
            set
            {
                double modelValue = value.ModelUnitsValue;
                // The comparison is exact on doubles. An equal value skips both the write and the
                // notification.
                if (modelValue != planes.StaticUnbalance.CorrectionRadius)
                {
                    planes.StaticUnbalance.CorrectionRadius = modelValue;
                    NotifyPropertyChanged(() => StaticUnbalanceCorrectionRadius);
                }
            }
        }
        /// <summary>
        /// Gets and sets the couple correction radius.
        /// </summary>
        public Length CoupleCorrectionRadius
        {
            // This reads and writes only planes.LeftCouple's correction radius. The property does
            // not touch planes.RightCouple.
            get { return new Length(planes.LeftCouple.CorrectionRadius); }
            set
            {
                double modelValue = value.ModelUnitsValue;
                if (modelValue != planes.LeftCouple.CorrectionRadius)
                {
                    planes.LeftCouple.CorrectionRadius = modelValue;
                    NotifyPropertyChanged(() => CoupleCorrectionRadius);
                }
            }
        }
        /// <summary>
        /// Gets and sets the Couple corrections spacing.
        /// </summary>
        public Length CoupleSpacing
        {
            get { return new Length(planes.CoupleSpacing); }
            set
            {
                double modelValue = value.ModelUnitsValue;
                // The spacing is stored once on planes rather than per couple plane.
                if (modelValue != planes.CoupleSpacing)
                {
                    planes.CoupleSpacing = modelValue;
                    NotifyPropertyChanged(() => CoupleSpacing);
                }
            }
        }
        #endregion

        public UnitsVector2D LeftPlaneProBalSectorizedMassVectorN
        {
            get { return _leftPlaneProBalSectorizedMassVectorN; }
            // This notifies by string, so the text must match the property name if it is renamed.
            // It also notifies on every set, even when the value is unchanged.
            set { _leftPlaneProBalSectorizedMassVectorN = value; NotifyPropertyChanged("LeftPlaneProBalSectorizedMassVectorN"); }
        }
        public UnitsVector2D RightPlaneProBalSectorizedMassVectorN
        {
            get { return _rightPlaneProBalSectorizedMassVectorN; }
            set { _rightPlaneProBalSectorizedMassVectorN = value; NotifyPropertyChanged("RightPlaneProBalSectorizedMassVectorN"); }
        }
        public UnitsVector2D LeftCoupleProBalSectorizedMassVectorN
        {
            get { return _leftCoupleProBalSectorizedMassVectorN; }
            set { _leftCoupleProBalSectorizedMassVectorN = value; NotifyPropertyChanged("LeftCoupleProBalSectorizedMassVectorN"); }
        }
        public UnitsVector2D RightCoupleProBalSectorizedMassVectorN
        {
            get { return _rightCoupleProBalSectorizedMassVectorN; }
            set { _rightCoupleProBalSectorizedMassVectorN = value; NotifyPropertyChanged("RightCoupleProBalSectorizedMassVectorN"); }
        }
        public UnitsVector2D StaticUnbalanceProBalSectorizedMassVectorN
        {
            get { return _staticUnBalanceProBalSectorizedMassVectorN; }
            set { _staticUnBalanceProBalSectorizedMassVectorN = value; NotifyPropertyChanged("StaticUnbalanceProBalSectorizedMassVectorN"); }
        }
        public UnitsVector2D LeftPlaneProBalSectorizedMassVectorNPlus1
        {
            get { return _leftPlaneProBalSectorizedMassVectorNPlus1; }
            set { _leftPlaneProBalSectorizedMassVectorNPlus1 = value; NotifyPropertyChanged("LeftPlaneProBalSectorizedMassVectorNPlus1"); }
        }
        public UnitsVector2D RightPlaneProBalSectorizedMassVectorNPlus1
        {
            get { return _rightPlaneProBalSectorizedMassVectorNPlus1; }
            set { _rightPlaneProBalSectorizedMassVectorNPlus1 = value; NotifyPropertyChanged("RightPlaneProBalSectorizedMassVectorNPlus1"); }
        }
        public UnitsVector2D LeftCoupleProBalSectorizedMassVectorNPlus1
        {
            get { return _leftCoupleProBalSectorizedMassVectorNPlus1; }
            set { _leftCoupleProBalSectorizedMassVectorNPlus1 = value; NotifyPropertyChanged("LeftCoupleProBalSectorizedMassVectorNPlus1"); }
        }
        public UnitsVector2D RightCoupleProBalSectorizedMassVectorNPlus1
        {
            get { return _rightCoupleProBalSectorizedMassVectorNPlus1; }
            set { _rightCoupleProBalSectorizedMassVectorNPlus1 = value; NotifyPropertyChanged("RightCoupleProBalSectorizedMassVectorNPlus1"); }
        }
        public UnitsVector2D StaticUnbalanceProBalSectorizedMassVectorNPlus1  
        {
            get { return _staticUnbalanceProBalSectorizedMassVectorNPlus1; }
            set { _staticUnbalanceProBalSectorizedMassVectorNPlus1 = value; NotifyPropertyChanged("StaticUnbalanceProBalSectorizedMassVectorNPlus1"); }
        }        

        /// <summary>
        /// Gets the left-hand plane mass vector.
        /// </summary>
        public UnitsVector2D LeftPlaneMassVector
        {
            get { return _leftPlaneMassVector; }
            // The setter is private, so only this class updates the vector. It notifies only when
            // != reports a difference.
            private set { if (value != _leftPlaneMassVector) { _leftPlaneMassVector = value; NotifyPropertyChanged(() => LeftPlaneMassVector); } }
        }
        /// <summary>
        /// Gets the right-hand plane mass vector.
        /// </summary>
        public UnitsVector2D RightPlaneMassVector
        {
            get { return _rightPlaneMassVector; }
            private set { if (value != _rightPlaneMassVector) { _rightPlaneMassVector = value; NotifyPropertyChanged(() => RightPlaneMassVector); } }
        }
        /// <summary>
        /// Gets the static-unbalance mass vector.
        /// </summary>
        public UnitsVector2D StaticUnbalanceMassVector
        {
            get { return _staticUnbalanceMassVector; }
            private set { if (value != _staticUnbalanceMassVector) { _staticUnbalanceMassVector = value; NotifyPropertyChanged(() => StaticUnbalanceMassVector); } }
        }

        #region LeftPlaneOneHole

        public Mass LeftPlaneOneHoleHoleOnePointMassAtCorrectionRadius
        {
            get
            {
                Mass returnValue = new Mass();
                // The point mass is the correction moment divided by the radius it acts at: the
                // rotor's physical radius for radial holes, or this hole's own axial rotor radius
                // otherwise. For example, a moment of 0.00889 over the default 0.0889 radius gives
                // 0.1. The chosen radius must be nonzero.
                if (LeftPlaneHoleOrientationIsRadial)
                    returnValue.ModelUnitsValue = LeftPlaneOneHoleCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneRotor.PhysicalRadius.ModelUnitsValue; 
                else
                    returnValue.ModelUnitsValue = LeftPlaneOneHoleCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneOneHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue; 
                
                return returnValue;
            }
        }
        #endregion
        #region LeftPlaneTwoHoles
        public Mass LeftPlaneTwoHoleHoleOnePointMassAtCorrectionRadius
        {
            get
            {
                Mass returnValue = new Mass();

                // Same rule as the one-hole case, but hole one divides by its own axial radius in
                // the axial case.
                if (LeftPlaneHoleOrientationIsRadial)
                    returnValue.ModelUnitsValue = LeftPlaneTwoHoleHoleOneCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneRotor.PhysicalRadius.ModelUnitsValue; 
                else
                    returnValue.ModelUnitsValue = LeftPlaneTwoHoleHoleOneCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius.ModelUnitsValue;
                
                return returnValue;
            }
        }
        public Mass LeftPlaneTwoHoleHoleTwoPointMassAtCorrectionRadius
        {
            get
            {
                Mass returnValue = new Mass();

                // Hole two uses its own axial radius, so the two holes of a pair can sit at
                // different radii.
                if (LeftPlaneHoleOrientationIsRadial)
                    returnValue.ModelUnitsValue = LeftPlaneTwoHoleHoleTwoCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneRotor.PhysicalRadius.ModelUnitsValue; 
                else
                    returnValue.ModelUnitsValue = LeftPlaneTwoHoleHoleTwoCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius.ModelUnitsValue; 

                return returnValue;
            }
        }
        #endregion
        #region LeftPlaneAutoPattern
        public Mass LeftPlaneAutoPatternPointMassAtCorrectionRadius
        {
            get
            {
                Mass returnValue = new Mass();
                // The pattern as a whole is reduced to one point mass, using the pattern's axial
                // radius when holes are not radial.
                if (LeftPlaneHoleOrientationIsRadial)
                    returnValue.ModelUnitsValue = LeftPlaneAutoPatternCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneRotor.PhysicalRadius.ModelUnitsValue; 
                else
                    returnValue.ModelUnitsValue = LeftPlaneAutoPatternCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue;
                
                return returnValue;
            }
        }
        #endregion
        #region LeftUBRotate
        public Mass LeftPlaneUBRotatePointMassAtCorrectionRadius
        {
            get
            {
                { 
                    Mass returnValue = new Mass();
                    if (LeftPlaneHoleOrientationIsRadial)
                        returnValue.ModelUnitsValue = LeftPlaneUBRotateCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneRotor.PhysicalRadius.ModelUnitsValue;
                    else
                        returnValue.ModelUnitsValue = LeftPlaneUBRotateCorrectionMomentVector.MomentUnit.ModelUnitsValue / LeftPlaneAutoPatternAxialHoleRotorRadius.ModelUnitsValue;
                    
                    return returnValue;
                }
            }
        }
        #endregion
    }
}
