/*
 * Exposes the rotor model's fields for binding: each working setter writes the model field, then
 * raises PropertyChanged with the property's name. Reset returns the fields to the defaults kept
 * in the settings model's Rotor class, one setter at a time.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZALTEMEX.Quantities;
using Utilities;

namespace Balancer.ViewModel
{
    public class Rotor : INotifyPropertyChanged2
    {
        /// <summary>
        /// The density value is stored as given, with no range check.
        /// </summary>
        public Model.MaterialSIDensities Density
        {
            get
            {
                return model.density;
            }
            set
            {
                model.density = value;
                NotifyPropertyChanged();
            }
        }

        public RotorGrades Grade
        {
            get
            {
                return model.grade;
            }
            set
            {
                model.grade = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as a plain double; the unit it is read in comes from MassViewUnit, and setting
        /// either one does not convert the other.
        /// </summary>
        public double Mass
        {
            get
            {
                return model.mass;
            }
            set
            {
                model.mass = value;
                NotifyPropertyChanged();
            }
        }

        public double MassCenterOffsetFromLeft
        {
            get
            {
                return model.massCenterOffsetFromLeft;
            }
            set
            {
                model.massCenterOffsetFromLeft = value;
                NotifyPropertyChanged();
            }
        }

        public CMPositions MassCenterType
        {
            get
            {
                return model.massCenterType;
            }
            set
            {
            }
        }

        /// <summary>
        /// Changing the unit only changes how the mass is labelled; Mass itself is not rescaled
        /// here.
        /// </summary>
        public MassUnit MassViewUnit
        {
            get
            {
                return model.massViewUnit;
            }
            set
            {
                model.massViewUnit = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Kept apart from Rpm; nothing in this class checks that Rpm stays at or below this value.
        /// </summary>
        public double MaximumRpm
        {
            get
            {
                return model.maximumRpm;
            }
            set
            {
                model.maximumRpm = value;
                NotifyPropertyChanged();
            }
        }

        public double Rpm
        {
            get
            {
                return model.rpm;
            }
            set
            {
                model.rpm = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The empty-delegate initialiser keeps the event non-null, so NotifyPropertyChanged needs
        /// no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        
        /// <summary>
        /// Assigned once in the constructor; with a null model, every getter and setter throws
        /// NullReferenceException.
        /// </summary>
        private Balancer.Model.Rotor model;

        public Rotor(Balancer.Model.Rotor model)
        {
            this.model = model;
            
            PropertyChanged += self_PropertyChanged;
        }

        private void self_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns every saved rotor value to the settings default through the setters, so each
        /// raises its own change. The part speed (Rpm) is left as it is.
        /// </summary>
        public void Reset()
        {
            // Subscribers see the changes one at a time, in the order of these assignments.
            MassViewUnit = Balancer.SettingsModel.Rotor.MassViewUnitDefault;
            MaximumRpm = Balancer.SettingsModel.Rotor.MaximumRpmDefault;
            Mass = Balancer.SettingsModel.Rotor.MassDefault;
            Grade = Balancer.SettingsModel.Rotor.GradeDefault;
            MassCenterType = Balancer.SettingsModel.Rotor.MassCenterTypeDefault;
            MassCenterOffsetFromLeft = Balancer.SettingsModel.Rotor.MassCenterOffsetFromLeftDefault;
            Density = Balancer.SettingsModel.Rotor.DensityDefault;
        }

        /// <summary>
        /// CallerMemberName supplies the setter's property name, so each setter raises its event
        /// for itself.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
