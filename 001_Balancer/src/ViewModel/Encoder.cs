/*
 * Wraps a model encoder and exposes its count, resolution, direction, location and index flag as
 * bindable properties. Each setter writes straight to the model's field and then raises
 * PropertyChanged, so the model remains the only place the values are stored. Reset restores
 * default values through the setters, so every change is announced.
 */
using Balancer.Model;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using Utilities;

namespace Balancer.ViewModel
{
    public class Encoder : global::Utilities.INotifyPropertyChanged2
    {
        /// <summary>
        /// Values that other code writes directly to this model's fields raise no notification
        /// here.
        /// </summary>
        private Balancer.Model.Encoder model;

        public int Count
        {
            get { return model.count; }
            set
            {
                model.count = value;
                // Notifies even when the new value equals the old one.
                NotifyPropertyChanged("Count");
            }
        }
        public int Resolution
        {
            get { return model.resolution; }
            set
            {
                model.resolution = value;
                NotifyPropertyChanged("Resolution");
            }
        }
        public EncoderDirections Direction
        {
            get { return model.direction; }
            set
            {
                model.direction = value;
                NotifyPropertyChanged("Direction");
            }
        }
        public AngleSensor Location
        {
            get { return model.location; }
            set
            {
                model.location = value;
                NotifyPropertyChanged("Location");
            }
        }
        public bool IsUsingIndex
        {
            get { return model.isUsingIndex; }
            set
            {
                model.isUsingIndex = value;
                NotifyPropertyChanged("IsUsingIndex");
            }
        }

        /// <summary>
        /// Empty delegate lets NotifyPropertyChanged raise the event with no subscribers present.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };
        public Encoder(Balancer.Model.Encoder model)
        {
            this.model = model;
        }
        /// <summary>
        /// CallerMemberName fills in the calling member's name when no argument is given, although
        /// the setters here pass their names explicitly.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// A call raises five PropertyChanged events, in order Count, Resolution, Direction,
        /// Location and IsUsingIndex, leaving Count 0, Resolution 360, a Normal direction, the
        /// encoder attached to the part and no index use.
        /// </summary>
        public void Reset()
        {
            Count = 0;
            Resolution = 360;
            Direction = EncoderDirections.Normal;
            Location = AngleSensor.EncoderAttachedToPart;
            IsUsingIndex = false;
        }


    }
}
