/*
 * Exposes the computed balance corrections as change-notifying properties for three targets: the
 * left plane, the right plane and static balance. Each target has three variants: a two-hole
 * correction, a single-hole rotate correction and an auto-pattern correction. Every property has a
 * public getter, and any setter is private, so only other parts of this partial class write these
 * values. Length setters store the result of Clone and raise a notification, while double and int
 * setters store the value as given. Setting a correction moment vector also raises notifications
 * for dependent properties and then calls that target's predicted-unbalance calculation. The
 * summed two-hole vectors and the not-one-hole flags have no fields and are computed on each read.
 */
using PhysicsUnits;
using Balancer.Properties;
namespace Balancer
{
    /// <summary>
    /// Handles the calculation of 2 hole plane or static balance corrections
    /// </summary>
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Slug lengths come in cylinder and cone pairs for each correction. Like every Length
        /// property here, the setter stores value.Clone() rather than the instance passed in, then
        /// raises the change notification. The notification passes a lambda that refers to the
        /// property itself, so renaming the property keeps the notified name in step at compile
        /// time.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleTwoSlugConeLen
        {
            get { return _leftPlaneTwoHoleHoleTwoSlugConeLength; }
            private set
            {
                _leftPlaneTwoHoleHoleTwoSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoSlugConeLen);
            }
        }

        /// <summary>
        /// Right plane two-hole slug cylinder length for hole two, kept in its own field apart from
        /// the left plane and static values.
        /// </summary>
        public Length RightPlaneTwoHoleHoleTwoSlugCylinderLen
        {
            get { return _rightPlaneTwoHoleHoleTwoSlugCylinderLength; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone counterpart of the right plane hole two cylinder length above. The setter stores a
        /// clone and notifies only this name.
        /// </summary>
        public Length RightPlaneTwoHoleHoleTwoSlugConeLen
        {
            get { return _rightPlaneTwoHoleHoleTwoSlugConeLength; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoSlugConeLen);
            }
        }

        /// <summary>
        /// Static balance has the same two-hole outputs as the two planes, held in separate fields,
        /// so writing a plane value never changes a static value.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleTwoSlugCylinderLen
        {
            get { return _staticBalanceTwoHoleHoleTwoSlugCylinderLength; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone length for static balance hole two. Its setter touches no moment vector and starts
        /// no recalculation.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleTwoSlugConeLen
        {
            get { return _staticBalanceTwoHoleHoleTwoSlugConeLength; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoSlugConeLen);
            }
        }

        /// <summary>
        /// Slug lengths for the auto-pattern correction are single values per target, not per hole,
        /// even though the pattern can hold several holes.
        /// </summary>
        public Length LeftPlaneAutoPatternSlugCylinderLen
        {
            get { return _leftPlaneAutoPatternSlugCylinderLength; }
            private set
            {
                _leftPlaneAutoPatternSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone counterpart of the left plane auto-pattern cylinder length, with the same
        /// clone-then-notify setter.
        /// </summary>
        public Length LeftPlaneAutoPatternSlugConeLen
        {
            get { return _leftPlaneAutoPatternSlugConeLength; }
            private set
            {
                _leftPlaneAutoPatternSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneAutoPatternSlugConeLen);
            }
        }

        /// <summary>
        /// Right plane auto-pattern slug cylinder length. Writing it does not affect the right
        /// plane moment vector or its prediction.
        /// </summary>
        public Length RightPlaneAutoPatternSlugCylinderLen
        {
            get { return _rightPlaneAutoPatternSlugCylinderLength; }
            private set
            {
                _rightPlaneAutoPatternSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneAutoPatternSlugCylinderLen);
            }
        }

        public Length RightPlaneAutoPatternSlugConeLen
        {
            get { return _rightPlaneAutoPatternSlugConeLength; }
            private set
            {
                _rightPlaneAutoPatternSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneAutoPatternSlugConeLen);
            }
        }

        /// <summary>
        /// Static balance auto-pattern slug cylinder length, stored apart from the left and right
        /// plane pattern values.
        /// </summary>
        public Length StaticBalanceAutoPatternSlugCylinderLen
        {
            get { return _staticBalanceAutoPatternSlugCylinderLength; }
            private set
            {
                _staticBalanceAutoPatternSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugCylinderLen);
            }
        }

        public Length StaticBalanceAutoPatternSlugConeLen
        {
            get { return _staticBalanceAutoPatternSlugConeLength; }
            private set
            {
                _staticBalanceAutoPatternSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceAutoPatternSlugConeLen);
            }
        }

        /// <summary>
        /// Recomputed on each read as the vector sum of the hole one and hole two fields using the
        /// UnitsVector2D addition operator. For example, hole vectors (3, 0) and (0, 4) sum to (3,
        /// 4). It has no setter, so both hole vector setters raise its change notification to keep
        /// bindings current.
        /// </summary>
        public UnitsVector2D LeftPlaneTwoHoleCorrectionMomentVector
        {
            get { return _leftPlaneTwoHoleHoleOneCorrectionMomentVector + _leftPlaneTwoHoleHoleTwoCorrectionMomentVector; }
        }

        /// <summary>
        /// The setter works in a fixed order. It stores the vector as given, without Clone. It then
        /// notifies this property, the hole one angle output and the summed two-hole vector. Last,
        /// it calls CalculateLeftPlanePredictedUBMomentVector. Because the notifications come
        /// before the recalculation, listeners see the new vector before any predicted value
        /// changes.
        /// </summary>
        public UnitsVector2D LeftPlaneTwoHoleHoleOneCorrectionMomentVector
        {
            get { return _leftPlaneTwoHoleHoleOneCorrectionMomentVector; }
            private set
            {
                _leftPlaneTwoHoleHoleOneCorrectionMomentVector = value;
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAngleOutput);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleCorrectionMomentVector);
                CalculateLeftPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// A plain double with its own setter, which notifies only this name. The hole one vector
        /// setter also raises this name, but it does not write this field.
        /// </summary>
        public double LeftPlaneTwoHoleHoleOneAngleOutput
        {
            get { return _leftPlaneTwoHoleHoleOneAngleOutput; }
            private set
            {
                _leftPlaneTwoHoleHoleOneAngleOutput = value;
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the first two-hole correction hole in the left plane. Writing it starts no
        /// recalculation, unlike writing the moment vector.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleOneDepth
        {
            get { return _leftPlaneTwoHoleHoleOneDepth; }
            private set
            {
                _leftPlaneTwoHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneDepth);
            }
        }

        /// <summary>
        /// Rotor radius at which the first axial hole sits. Like the depth, it is stored as a clone
        /// and only notified.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius
        {
            get { return _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Mirrors hole one. Both hole setters call CalculateLeftPlanePredictedUBMomentVector, so
        /// writing the two vectors one after the other runs that calculation twice, once after each
        /// assignment.
        /// </summary>
        public UnitsVector2D LeftPlaneTwoHoleHoleTwoCorrectionMomentVector
        {
            get { return _leftPlaneTwoHoleHoleTwoCorrectionMomentVector; }
            private set
            {
                _leftPlaneTwoHoleHoleTwoCorrectionMomentVector = value;
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAngleOutput);
                NotifyPropertyChanged(() => LeftPlaneTwoHoleCorrectionMomentVector);
                CalculateLeftPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Angle output for left plane hole two. It is raised again whenever the hole two vector is
        /// set.
        /// </summary>
        public double LeftPlaneTwoHoleHoleTwoAngleOutput
        {
            get { return _leftPlaneTwoHoleHoleTwoAngleOutput; }
            private set
            {
                _leftPlaneTwoHoleHoleTwoAngleOutput = value;
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the second left plane hole, independent of the first hole's depth field.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleTwoDepth
        {
            get { return _leftPlaneTwoHoleHoleTwoDepth; }
            private set
            {
                _leftPlaneTwoHoleHoleTwoDepth = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoDepth);
            }
        }

        /// <summary>
        /// Rotor radius of the second left plane axial hole, stored as a clone and notified by
        /// name.
        /// </summary>
        public Length LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get { return _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius; }
            private set
            {
                _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Right plane equivalent of the summed left plane vector. It is recomputed from both right
        /// hole fields on every read.
        /// </summary>
        public UnitsVector2D RightPlaneTwoHoleCorrectionMomentVector
        {
            get { return _rightPlaneTwoHoleHoleOneCorrectionMomentVector + _rightPlaneTwoHoleHoleTwoCorrectionMomentVector; }
        }

        /// <summary>
        /// Static balance sum of its two hole vectors. The static hole vector setters raise its
        /// notification because it has no setter of its own.
        /// </summary>
        public UnitsVector2D StaticBalanceTwoHoleCorrectionMomentVector
        {
            get { return _staticBalanceTwoHoleHoleOneCorrectionMomentVector + _staticBalanceTwoHoleHoleTwoCorrectionMomentVector; }
        }

        /// <summary>
        /// Same order as the left plane setter: store, notify three names, then call
        /// CalculateRightPlanePredictedUBMomentVector, so only the right plane prediction is
        /// refreshed.
        /// </summary>
        public UnitsVector2D RightPlaneTwoHoleHoleOneCorrectionMomentVector
        {
            get { return _rightPlaneTwoHoleHoleOneCorrectionMomentVector; }
            private set
            {
                _rightPlaneTwoHoleHoleOneCorrectionMomentVector = value;
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAngleOutput);
                NotifyPropertyChanged(() => RightPlaneTwoHoleCorrectionMomentVector);
                CalculateRightPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Right plane hole one angle as a double. It is notified both by its own setter and by the
        /// hole one vector setter.
        /// </summary>
        public double RightPlaneTwoHoleHoleOneAngleOutput
        {
            get { return _rightPlaneTwoHoleHoleOneAngleOutput; }
            private set
            {
                _rightPlaneTwoHoleHoleOneAngleOutput = value;
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the first right plane hole. It has no link to the vector or the prediction.
        /// </summary>
        public Length RightPlaneTwoHoleHoleOneDepth
        {
            get { return _rightPlaneTwoHoleHoleOneDepth; }
            private set
            {
                _rightPlaneTwoHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneDepth);
            }
        }

        /// <summary>
        /// Rotor radius for right plane hole one, using the same clone-then-notify pattern.
        /// </summary>
        public Length RightPlaneTwoHoleHoleOneAxialHoleRotorRadius
        {
            get { return _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Setting this after hole one runs CalculateRightPlanePredictedUBMomentVector a second
        /// time, this time with both right plane hole fields written.
        /// </summary>
        public UnitsVector2D RightPlaneTwoHoleHoleTwoCorrectionMomentVector
        {
            get { return _rightPlaneTwoHoleHoleTwoCorrectionMomentVector; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoCorrectionMomentVector = value;
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAngleOutput);
                NotifyPropertyChanged(() => RightPlaneTwoHoleCorrectionMomentVector);
                CalculateRightPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Angle output for right plane hole two, also raised by the hole two vector setter.
        /// </summary>
        public double RightPlaneTwoHoleHoleTwoAngleOutput
        {
            get { return _rightPlaneTwoHoleHoleTwoAngleOutput; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoAngleOutput = value;
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the second right plane hole.
        /// </summary>
        public Length RightPlaneTwoHoleHoleTwoDepth
        {
            get { return _rightPlaneTwoHoleHoleTwoDepth; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoDepth = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoDepth);
            }
        }

        /// <summary>
        /// Rotor radius for right plane hole two, stored apart from hole one's radius.
        /// </summary>
        public Length RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get { return _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius; }
            private set
            {
                _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => RightPlaneTwoHoleHoleTwoAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Static balance version of the hole vector setter. After its three notifications it calls
        /// CalculateStaticBalancePredictedUBMomentVector and no plane calculation.
        /// </summary>
        public UnitsVector2D StaticBalanceTwoHoleHoleOneCorrectionMomentVector
        {
            get { return _staticBalanceTwoHoleHoleOneCorrectionMomentVector; }
            private set
            {
                _staticBalanceTwoHoleHoleOneCorrectionMomentVector = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAngleOutput);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleCorrectionMomentVector);
                CalculateStaticBalancePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Static balance hole one angle, notified by its own setter and by the hole one vector
        /// setter.
        /// </summary>
        public double StaticBalanceTwoHoleHoleOneAngleOutput
        {
            get { return _staticBalanceTwoHoleHoleOneAngleOutput; }
            private set
            {
                _staticBalanceTwoHoleHoleOneAngleOutput = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the first static balance hole, stored as a clone.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleOneDepth
        {
            get { return _staticBalanceTwoHoleHoleOneDepth; }
            private set
            {
                _staticBalanceTwoHoleHoleOneDepth = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneDepth);
            }
        }

        /// <summary>
        /// Rotor radius of the first static balance axial hole.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius
        {
            get { return _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius; }
            private set
            {
                _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Second static balance hole vector. Its setter also refreshes the summed static vector
        /// and the static prediction.
        /// </summary>
        public UnitsVector2D StaticBalanceTwoHoleHoleTwoCorrectionMomentVector
        {
            get { return _staticBalanceTwoHoleHoleTwoCorrectionMomentVector; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoCorrectionMomentVector = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoCorrectionMomentVector);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAngleOutput);
                NotifyPropertyChanged(() => StaticBalanceTwoHoleCorrectionMomentVector);
                CalculateStaticBalancePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Static balance hole two angle output as a double.
        /// </summary>
        public double StaticBalanceTwoHoleHoleTwoAngleOutput
        {
            get { return _staticBalanceTwoHoleHoleTwoAngleOutput; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoAngleOutput = value;
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAngleOutput);
            }
        }

        /// <summary>
        /// Depth of the second static balance hole.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleTwoDepth
        {
            get { return _staticBalanceTwoHoleHoleTwoDepth; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoDepth = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoDepth);
            }
        }

        /// <summary>
        /// Rotor radius of the second static balance hole.
        /// </summary>
        public Length StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius
        {
            get { return _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius; }
            private set
            {
                _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceTwoHoleHoleTwoAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// The rotate correction has one vector and no summed property, so this setter skips the
        /// angle and sum notifications. It notifies only this name and then calls
        /// CalculateLeftPlanePredictedUBMomentVector, the same calculation the left two-hole and
        /// auto-pattern vectors trigger.
        /// </summary>
        public UnitsVector2D LeftPlaneUBRotateCorrectionMomentVector
        {
            get { return _leftPlaneUBRotateCorrectionMomentVector; }
            private set
            {
                _leftPlaneUBRotateCorrectionMomentVector = value;
                NotifyPropertyChanged(() => LeftPlaneUBRotateCorrectionMomentVector);
                CalculateLeftPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// The public name contains HoleOne while the backing field does not. Both refer to the
        /// single rotate correction hole's depth.
        /// </summary>
        public Length LeftPlaneUBRotateHoleOneDepth
        {
            get { return _leftPlaneUBRotateDepth; }
            private set
            {
                _leftPlaneUBRotateDepth = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneDepth);
            }
        }

        /// <summary>
        /// Rotor radius for the left plane rotate hole, again with HoleOne in the property name
        /// only.
        /// </summary>
        public Length LeftPlaneUBRotateHoleOneAxialHoleRotorRadius
        {
            get { return _leftPlaneUBRotateAxialHoleRotorRadius; }
            private set
            {
                _leftPlaneUBRotateAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Right plane rotate vector. Setting it recomputes the right plane prediction after
        /// notifying this name.
        /// </summary>
        public UnitsVector2D RightPlaneUBRotateCorrectionMomentVector
        {
            get { return _rightPlaneUBRotateCorrectionMomentVector; }
            private set
            {
                _rightPlaneUBRotateCorrectionMomentVector = value;
                NotifyPropertyChanged(() => RightPlaneUBRotateCorrectionMomentVector);
                CalculateRightPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Static balance rotate vector. Its setter calls
        /// CalculateStaticBalancePredictedUBMomentVector after the notification.
        /// </summary>
        public UnitsVector2D StaticBalanceUBRotateCorrectionMomentVector
        {
            get { return _staticBalanceUBRotateCorrectionMomentVector; }
            private set
            {
                _staticBalanceUBRotateCorrectionMomentVector = value;
                NotifyPropertyChanged(() => StaticBalanceUBRotateCorrectionMomentVector);
                CalculateStaticBalancePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Depth of the right plane rotate hole.
        /// </summary>
        public Length RightPlaneUBRotateHoleOneDepth
        {
            get { return _rightPlaneUBRotateDepth; }
            private set
            {
                _rightPlaneUBRotateDepth = value.Clone();
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneDepth);
            }
        }

        /// <summary>
        /// Depth of the static balance rotate hole.
        /// </summary>
        public Length StaticBalanceUBRotateHoleOneDepth
        {
            get { return _staticBalanceUBRotateDepth; }
            private set
            {
                _staticBalanceUBRotateDepth = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneDepth);
            }
        }

        /// <summary>
        /// Rotor radius of the right plane rotate hole.
        /// </summary>
        public Length RightPlaneUBRotateHoleOneAxialHoleRotorRadius
        {
            get { return _rightPlaneUBRotateAxialHoleRotorRadius; }
            private set
            {
                _rightPlaneUBRotateAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Rotor radius of the static balance rotate hole.
        /// </summary>
        public Length StaticBalanceUBRotateHoleOneAxialHoleRotorRadius
        {
            get { return _staticBalanceUBRotateAxialHoleRotorRadius; }
            private set
            {
                _staticBalanceUBRotateAxialHoleRotorRadius = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneAxialHoleRotorRadius);
            }
        }

        /// <summary>
        /// Slug cylinder length for the left plane rotate hole. The cone length below is its pair.
        /// </summary>
        public Length LeftPlaneUBRotateHoleOneSlugCylinderLen
        {
            get { return _leftPlaneUBRotateSlugCylinderLength; }
            private set
            {
                _leftPlaneUBRotateSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone part of the left plane rotate slug, stored as a clone.
        /// </summary>
        public Length LeftPlaneUBRotateHoleOneSlugConeLen
        {
            get { return _leftPlaneUBRotateSlugConeLength; }
            private set
            {
                _leftPlaneUBRotateSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneSlugConeLen);
            }
        }

        /// <summary>
        /// Slug cylinder length for the right plane rotate hole.
        /// </summary>
        public Length RightPlaneUBRotateHoleOneSlugCylinderLen
        {
            get { return _rightPlaneUBRotateSlugCylinderLength; }
            private set
            {
                _rightPlaneUBRotateSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugCylinderLen);
            }
        }

        /// <summary>
        /// Slug cylinder length for the static balance rotate hole.
        /// </summary>
        public Length StaticBalanceUBRotateHoleOneSlugCylinderLen
        {
            get { return _staticBalanceUBRotateSlugCylinderLength; }
            private set
            {
                _staticBalanceUBRotateSlugCylinderLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugCylinderLen);
            }
        }

        /// <summary>
        /// Cone part of the right plane rotate slug.
        /// </summary>
        public Length RightPlaneUBRotateHoleOneSlugConeLen
        {
            get { return _rightPlaneUBRotateSlugConeLength; }
            private set
            {
                _rightPlaneUBRotateSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneSlugConeLen);
            }
        }

        /// <summary>
        /// Cone part of the static balance rotate slug.
        /// </summary>
        public Length StaticBalanceUBRotateHoleOneSlugConeLen
        {
            get { return _staticBalanceUBRotateSlugConeLength; }
            private set
            {
                _staticBalanceUBRotateSlugConeLength = value.Clone();
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneSlugConeLen);
            }
        }

        /// <summary>
        /// Rotate angle outputs are plain doubles. Unlike the two-hole angles, they are not raised
        /// by their vector setters, only by their own.
        /// </summary>
        public double LeftPlaneUBRotateHoleOneAngleOutput
        {
            get { return _leftPlaneUBRotateAngleOutput; }
            private set
            {
                _leftPlaneUBRotateAngleOutput = value;
                NotifyPropertyChanged(() => LeftPlaneUBRotateHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// Right plane rotate angle. Its setter notifies only this name.
        /// </summary>
        public double RightPlaneUBRotateHoleOneAngleOutput
        {
            get { return _rightPlaneUBRotateAngleOutput; }
            private set
            {
                _rightPlaneUBRotateAngleOutput = value;
                NotifyPropertyChanged(() => RightPlaneUBRotateHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// Static balance rotate angle. Its setter notifies only this name.
        /// </summary>
        public double StaticBalanceUBRotateHoleOneAngleOutput
        {
            get { return _staticBalanceUBRotateAngleOutput; }
            private set
            {
                _staticBalanceUBRotateAngleOutput = value;
                NotifyPropertyChanged(() => StaticBalanceUBRotateHoleOneAngleOutput);
            }
        }

        /// <summary>
        /// True for any hole count other than exactly one, including an empty list. For example,
        /// Count 0 gives true, 1 gives false and 3 gives true. The list must be non-null when this
        /// is read. With no field or setter, a notification for this name has to come from the code
        /// that changes the list.
        /// </summary>
        public bool LeftPlaneAutoPatternIsNotOneHole
        {
            get { return (LeftPlaneAutoPatternCorrectionHoleList.Count != 1); }
        }

        /// <summary>
        /// Same count test on the right plane auto-pattern hole list.
        /// </summary>
        public bool RightPlaneAutoPatternIsNotOneHole
        {
            get { return (RightPlaneAutoPatternCorrectionHoleList.Count != 1); }
        }

        /// <summary>
        /// Same count test on the static balance auto-pattern hole list.
        /// </summary>
        public bool StaticBalanceAutoPatternIsNotOneHole
        {
            get { return (StaticBalanceAutoPatternCorrectionHoleList.Count != 1); }
        }

        /// <summary>
        /// The auto-pattern vector is a single total for the whole pattern. Setting it notifies
        /// this name and then calls CalculateLeftPlanePredictedUBMomentVector.
        /// </summary>
        public UnitsVector2D LeftPlaneAutoPatternCorrectionMomentVector
        {
            get { return _leftPlaneAutoPatternCorrectionMomentVector; }
            private set
            {
                _leftPlaneAutoPatternCorrectionMomentVector = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternCorrectionMomentVector);
                CalculateLeftPlanePredictedUBMomentVector();
            }
        }

        /// <summary>
        /// Stored as an int and only notified. It is not read from or checked against
        /// LeftPlaneAutoPatternCorrectionHoleList.Count.
        /// </summary>
        public int LeftPlaneAutoPatternNumHoles
        {
            get { return _leftPlaneAutoPatternNumHoles; }
            private set
            {
                _leftPlaneAutoPatternNumHoles = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternNumHoles);
            }
        }

        /// <summary>
        /// The first, delta and last angles are stored independently, and no setter derives one
        /// from another. Code that fills the pattern has to set all three, together with
        /// LeftPlaneAutoPatternNumHoles, for them to agree.
        /// </summary>
        public double LeftPlaneAutoPatternFirstHoleAngle
        {
            get { return _leftPlaneAutoPatternFirstHoleAngle; }
            private set
            {
                _leftPlaneAutoPatternFirstHoleAngle = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternFirstHoleAngle);
            }
        }

        /// <summary>
        /// Spacing between pattern holes as a double. Its setter notifies only this name.
        /// </summary>
        public double LeftPlaneAutoPatternDeltaAngle
        {
            get { return _leftPlaneAutoPatternDeltaAngle; }
            private set
            {
                _leftPlaneAutoPatternDeltaAngle = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternDeltaAngle);
            }
        }

        /// <summary>
        /// Angle of the last pattern hole. Like the other pattern values, it triggers no
        /// recalculation when set.
        /// </summary>
        public double LeftPlaneAutoPatternLastHoleAngle
        {
            get { return _leftPlaneAutoPatternLastHoleAngle; }
            private set
            {
                _leftPlaneAutoPatternLastHoleAngle = value;
                NotifyPropertyChanged(() => LeftPlaneAutoPatternLastHoleAngle);
            }
        }
    }
}
