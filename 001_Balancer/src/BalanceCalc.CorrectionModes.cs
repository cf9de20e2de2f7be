/*
 * Chooses and applies an unbalance correction mode for the left, right and static balance planes.
 * Each Set method compares the plane's measured moment angle with its rotor's hole sector and
 * stores subtract-mass, add-mass or rotate-vector in the plane's mode property.
 * CalculateStaticUnbalanceCorrectionPattern then reads StaticBalanceUBCorrectionMode and the hole
 * pattern to pick a correction routine. So SetStaticBalanceCorrectionModeFromStaticUBVector should
 * run first on the same measurement. Every public method returns early, changing nothing, when
 * MEAS reports calculations disabled or measurement data not ready.
 */
using System;
using System.Linq;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Threading;

using Quantities;
using Balancer.Legacy;
using MathNet.Numerics.LinearAlgebra;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Turns the stored static correction mode and hole pattern into a call to a correction
        /// routine. The first argument is true for subtracting mass and false for adding it, and
        /// the plane is always StaticBalance.
        /// </summary>
        public void CalculateStaticUnbalanceCorrectionPattern()
        {
            // The disabled flag is read under Measurement.CalculationsLock, but the lock is
            // released before the correction work runs.
            lock (Measurement.CalculationsLock)
            {
                if (MEAS.CalculationsDisabled)
                {
                    logger.Debug("CalculateStaticUnbalanceCorrectionPattern Calculations disabled return.");
                    return;
                }
            }

            Vector2D NullVector = new Vector2D();

            // If the data is not fit for calculation, no correction routine runs and earlier
            // results are left as they were.
            if (!MEAS.MeasurementDataOKForCalcs) return;

            // This switch has no default branch, so a mode value other than the three listed does
            // nothing and logs nothing.
            switch (StaticBalanceUBCorrectionMode)
            {
                case UBCorrectionMode.UBCorrectionSubMass:

                    switch (StaticBalanceCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern
                                (
                                true,
                                 CorrectionPlanes.StaticBalance
                                );
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern
                                (
                                    true,
                                    CorrectionPlanes.StaticBalance
                                );
                            break;
                        // In auto mode the called routine chooses the hole layout itself, so the
                        // stored pattern is not used to pick one or two holes.
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern
                                (
                                    true,
                                    CorrectionPlanes.StaticBalance
                                );
                            break;
                        // An unknown pattern is only logged, and no correction is calculated for
                        // this pass.
                        default:
                            logger.Error("ERROR: unknown Sub Mass hole pattern value in CalculateStaticUnbalanceCorrectionPattern: {0}", StaticBalanceCorrectionHolePattern);
                            break;
                    }
                    break;

                case UBCorrectionMode.UBCorrectionAddMass:

                    switch (StaticBalanceCorrectionHolePattern)
                    {
                        case CorrectionHolePatterns.OneHolePattern:
                            CalculateCorrectionOneHolePattern
                                (
                                false,
                                CorrectionPlanes.StaticBalance
                                );
                            break;
                        case CorrectionHolePatterns.TwoHolesPattern:
                            CalculateCorrectionTwoHolesPattern
                                (
                                    false,
                                    CorrectionPlanes.StaticBalance
                                );
                            break;
                        case CorrectionHolePatterns.AutoPattern:
                            CalculateCorrectionAutoPattern
                                (
                                    false, CorrectionPlanes.StaticBalance
                                );
                            break;
                        default:
                            logger.Error("ERROR: unknown Add Mass hole pattern value in CalculateStaticUnbalanceCorrectionPattern: {0}", StaticBalanceCorrectionHolePattern);
                            break;
                    }
                    break;

                // The rotate case ignores the hole pattern and always uses the add-mass rotation
                // routine.
                case UBCorrectionMode.UBCorrectionRotateUBVector:
                    logger.Info("Balance solution requires SHIFTing the StaticBalance unbalance angle.");
                    CalculateUBVectorRotateAddMassCorrection
                        (
                        CorrectionPlanes.StaticBalance
                        );
                    break;
            }
        }

        // Now select the hole pattern mode based upon the measured unbalanace's direction
        //
        public void SetLeftCorrectionModeFromLeftUBVector()
        {
            // let's check if calculations were disabled first

            if (MEAS.CalculationsDisabled)
            {
                logger.Debug("SetLeftCorrectionModeFromLeftUBVector Calculations disabled return.");
                return;
            }

            // While the data is not ready, LeftPlaneUBCorrectionMode keeps its previous value.
            if (!MEAS.MeasurementDataOKForCalcs) return;

            // The checks run in order: inside the rotor's sector means subtract, inside the
            // opposite sector means add, and anything else means rotate. Both bounds of the
            // opposite sector are shifted by PI radians and passed through NPA. For example, with
            // a sector from 0 to PI/2, an angle of PI/4 gives subtract, 5PI/4 gives add, and 3PI/4
            // gives rotate. Because subtract is tested first, it wins wherever the two sectors
            // overlap.
            if (VectorWithinSector(LeftPlaneMomentVector.Angle, LeftPlaneRotor.StartAngle, LeftPlaneRotor.EndAngle))
            {
                logger.Info("Balance solution requires Subtracting mass from Left Rotor.");
                LeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass;  // Subtract Mass
            }
            else if (VectorWithinSector(LeftPlaneMomentVector.Angle, NPA(LeftPlaneRotor.StartAngle + Math.PI), NPA(LeftPlaneRotor.EndAngle + Math.PI)))
            {
                logger.Info("Balance solution requires ADDing mass to Left Rotor.");
                LeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass;  // Add Mass
            }
            else
            {
                logger.Info("Balance solution requires rotating the Left unbalance angle.");
                LeftPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector;  // Shift angle
            }
        }

        /// <summary>
        /// Works the same way as the left-plane method, but uses RightPlaneMomentVector and
        /// RightPlaneRotor and writes RightPlaneUBCorrectionMode.
        /// </summary>
        public void SetRightCorrectionModeFromRightUBVector()
        {
            // let's check if calculations were disabled first

            if (MEAS.CalculationsDisabled)
            {
                logger.Debug("SetRightCorrectionModeFromRightUBVector Calculations disabled return.");
                return;
            }

            if (!MEAS.MeasurementDataOKForCalcs) return;

            if (VectorWithinSector(RightPlaneMomentVector.Angle, RightPlaneRotor.StartAngle, RightPlaneRotor.EndAngle))
            {
                logger.Info("Balance solution requires Subtracting mass from Right Rotor");
                RightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass;  // Subtract Mass
            }
            else if (VectorWithinSector(RightPlaneMomentVector.Angle, NPA(RightPlaneRotor.StartAngle + Math.PI), NPA(RightPlaneRotor.EndAngle + Math.PI)))
            {
                logger.Info("Balance solution requires ADDing mass to Right Rotor");
                RightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass;  // Add Mass
            }
            else
            {
                logger.Info("Balance solution requires SHIFTing the Right unbalance angle.");
                RightPlaneUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector;  // Shift angle
            }
        }

        /// <summary>
        /// Uses the overall UnbalanceMomentVector and StaticBalanceRotor. It writes
        /// StaticBalanceUBCorrectionMode, which CalculateStaticUnbalanceCorrectionPattern reads.
        /// Its choices are logged at Debug rather than Info.
        /// </summary>
        public void SetStaticBalanceCorrectionModeFromStaticUBVector()
        {
            // let's check if calculations were disabled first

            if (MEAS.CalculationsDisabled)
            {
                logger.Debug("SetStaticBalanceCorrectionModeFromStaticUBVector Calculations disabled return.");
                return;
            }

            if (!MEAS.MeasurementDataOKForCalcs) return;

            // The sector bounds and the moment angle are in radians, matching the PI offset used
            // in the add-mass test below.
            if (VectorWithinSector(UnbalanceMomentVector.Angle, StaticBalanceRotor.StartAngle, StaticBalanceRotor.EndAngle))
            {
                logger.Debug("Balance solution requires Subtracting mass from StaticBalance Rotor");
                StaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionSubMass;  // Subtract Mass
            }
            else if (VectorWithinSector(UnbalanceMomentVector.Angle, NPA(StaticBalanceRotor.StartAngle + Math.PI), NPA(StaticBalanceRotor.EndAngle + Math.PI)))
            {
                logger.Debug("Balance solution requires ADDing mass to StaticBalance Rotor");
                StaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionAddMass;  // Add Mass
            }
            else
            {
                // Reached when the angle falls in the gap between the two sectors, where neither
                // drilling nor adding mass at the hole positions can cancel the unbalance.
                logger.Debug("Balance solution requires SHIFTing the StaticBalance unbalance angle.");
                StaticBalanceUBCorrectionMode = UBCorrectionMode.UBCorrectionRotateUBVector;  // Shift angle
            }
        }

    }
}
