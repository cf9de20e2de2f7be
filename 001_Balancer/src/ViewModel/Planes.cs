/*
 * Wraps the model's correction plane settings for binding. In its constructor, Planes builds one
 * Plane view over each of the model's five plane objects. Those views keep the objects they were
 * given, so if a plane object in the model is replaced later, they still point at the old one.
 * Each Plane property reads and writes a field of its model plane, or one element of a hole data
 * array, and raises PropertyChanged under its own name after every write, even when the value is
 * unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PhysicsUnits;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// View of the correction planes: left and right planes, the static-unbalance plane, the two
    /// couple planes and the couple spacing. The plane views are built once, over the model's
    /// planes.
    /// </summary>
    public class Planes : INotifyPropertyChanged2
    {
        /// <summary>
        /// CoupleSpacing is the only value Planes itself writes; everything else goes through the
        /// plane views.
        /// </summary>
        private Balancer.Model.Planes model;

        /// <summary>
        /// Private setters: the views are assigned once in the constructor and never replaced, so
        /// no change is raised for them.
        /// </summary>
        public Plane LeftPlane { get; private set; }
        public Plane RightPlane { get; private set; }
        public Plane StaticUnbalance { get; private set; }
        public Plane LeftCouple { get; private set; }
        public Plane RightCouple { get; private set; }

        public double CoupleSpacing
        {
            get { return model.coupleSpacing; }
            set
            {
                model.coupleSpacing = value;
                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Planes(Balancer.Model.Planes model)
        {
            this.model = model;
            // Each view wraps the model's own object, so edits through it show up in the model at
            // once.
            LeftPlane = new Plane(model.leftPlane);
            RightPlane = new Plane(model.rightPlane);
            StaticUnbalance = new Plane(model.staticUnbalance);
            LeftCouple = new Plane(model.leftCouple);
            RightCouple = new Plane(model.rightCouple);
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// View of one correction plane. Values live only in the model and every setter raises
    /// PropertyChanged under its own name, which BalanceCalc matches by string. The hole angle
    /// inputs are the model's hole data: one hole, two holes, and the heavy metal hole.
    /// </summary>
    public class Plane : INotifyPropertyChanged2
    {
        /// <summary>
        /// Held by reference from the constructor; every accessor goes through it, and none checks
        /// it for null.
        /// </summary>
        private Balancer.Model.Plane model;

        public double CorrectionRadius
        {
            get { return model.correctionRadius; }
            set
            {
                model.correctionRadius = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// A new Length is built on every read, so writing into the returned object leaves the
        /// plane unchanged; assign the property instead.
        /// </summary>
        public Length PhysicalRadius
        {
            // Bridges the model's plain metre value and a Length; the setter keeps only
            // ModelUnitsValue, so the caller's units must already be resolved into metres.
            get { return new Length(model.physicalRadius); }
            set
            {
                // A null Length throws here, before the model is touched.
                model.physicalRadius = value.ModelUnitsValue;
                NotifyPropertyChanged();
            }
        }

        public bool AddMass
        {
            get { return model.addMass; }
            set
            {
                model.addMass = value;
                NotifyPropertyChanged();
            }
        }

        public UBCorrectionMode UnbalanceCorrectionMode
        {
            get { return model.unbalanceCorrectionMode; }
            set
            {
                model.unbalanceCorrectionMode = value;
                NotifyPropertyChanged();
            }
        }

        public bool SectorQuantization
        {
            get { return model.sectorQuantization; }
            set
            {
                model.sectorQuantization = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as given, with no range check, so zero or negative counts reach the model.
        /// </summary>
        public int SectorCount
        {
            get { return model.sectorCount; }
            set
            {
                model.sectorCount = value;
                NotifyPropertyChanged();
            }
        }

        public double OffsetFromSensor
        {
            get { return model.offsetFromSensor; }
            set
            {
                model.offsetFromSensor = value;
                NotifyPropertyChanged();
            }
        }

        public Model.MaterialSIDensities Density
        {
            get { return model.density; }
            set
            {
                model.density = value;
                NotifyPropertyChanged();
            }
        }

        public double Thickness
        {
            get { return model.thickness; }
            set
            {
                model.thickness = value;
                NotifyPropertyChanged();
            }
        }

        public HoleOrientations HoleOrientation
        {
            get { return model.holeOrientation; }
            set
            {
                model.holeOrientation = value;
                NotifyPropertyChanged();
            }
        }

        public CorrectionHolePatterns HolePattern
        {
            get { return model.holePattern; }
            set
            {
                model.holePattern = value;
                NotifyPropertyChanged();
            }
        }

        public double StartAngle
        {
            get { return model.startAngle; }
            set
            {
                model.startAngle = value;
                NotifyPropertyChanged();
            }
        }

        public double EndAngle
        {
            get { return model.endAngle; }
            set
            {
                model.endAngle = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Writes index 0 of the model's one-hole array in place, so that array must already exist
        /// with at least one element, or this throws.
        /// </summary>
        public double OneHoleHoleOneAngleInput
        {
            get { return model.oneHole.angleInputs[0]; }
            set
            {
                model.oneHole.angleInputs[0] = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The two-hole pattern keeps both angles in one array at indexes 0 and 1; each has its own
        /// property and change name, and writing one leaves the other untouched.
        /// </summary>
        public double TwoHoleHoleOneAngleInput
        {
            get { return model.twoHole.angleInputs[0]; }
            set
            {
                model.twoHole.angleInputs[0] = value;
                NotifyPropertyChanged();
            }
        }

        public double TwoHoleHoleTwoAngleInput
        {
            get { return model.twoHole.angleInputs[1]; }
            set
            {
                model.twoHole.angleInputs[1] = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Heavy metal keeps angle and magnitude in separate arrays, each read and written at index
        /// 0.
        /// </summary>
        public double HeavyMetalInputAngle
        {
            get { return model.heavyMetal.angleInputs[0]; }
            set
            {
                model.heavyMetal.angleInputs[0] = value;
                NotifyPropertyChanged();
            }
        }

        public double HeavyMetalInputMagnitude
        {
            get { return model.heavyMetal.magnitudeInputs[0]; }
            set
            {
                model.heavyMetal.magnitudeInputs[0] = value;
                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Plane(Balancer.Model.Plane model)
        {
            this.model = model;
        }

        /// <summary>
        /// Change names come from CallerMemberName, so renaming a property also changes the string
        /// that listeners match on.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
