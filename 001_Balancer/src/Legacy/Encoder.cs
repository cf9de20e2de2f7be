using System;
using System.ComponentModel;
using Balancer.ViewModel;
using Utilities;

namespace Balancer.Legacy
{
    /// <summary>
    /// The angle encoder as the model sees it (MODEL.ENC): its settings and last count live in the
    /// current view model's encoder, whose changes are raised here under the model's names.
    /// </summary>
    public class Encoder : LamdaExpressionINotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private Balancer.ViewModel.Encoder encoder;
        private LegacyModel MODEL;

        public Encoder(LegacyModel model)
        {
            MODEL = model;
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += LoadViewModel;
        }

        private void LoadViewModel(object sender, LoadViewModelEventArgs e) { LoadViewModel(e.viewModel); }
        private void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            Messaging.Attach<Balancer.ViewModel.Encoder>(ref encoder, viewModelRoot.encoder, encoder_PropertyChanged);
        }

        /// <summary>
        /// Passes the view model encoder's changes on under the names the model uses.
        /// </summary>
        private void encoder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Count": NotifyPropertyChanged(() => EncoderCount); break;
                case "Resolution": NotifyPropertyChanged(() => EncoderResolution); break;
                case "Direction": NotifyPropertyChanged(() => EncoderDirection); break;
                case "Location": NotifyPropertyChanged(() => EncoderLocation); break;
                case "IsUsingIndex": NotifyPropertyChanged(() => UsingEncoderIndex); break;
            }
        }

        /// <summary>
        /// Counts per encoder revolution.
        /// </summary>
        public int EncoderResolution
        {
            get { return encoder.Resolution; }
            set { if (value != encoder.Resolution) encoder.Resolution = value; }
        }

        public EncoderDirections EncoderDirection
        {
            get { return encoder.Direction; }
            set { if (value != encoder.Direction) encoder.Direction = value; }
        }

        /// <summary>
        /// On the part or on the motor.
        /// </summary>
        public AngleSensor EncoderLocation
        {
            get { return encoder.Location; }
            set { if (value != encoder.Location) encoder.Location = value; }
        }

        public bool UsingEncoderIndex
        {
            get { return encoder.IsUsingIndex; }
            set { if (value != encoder.IsUsingIndex) encoder.IsUsingIndex = value; }
        }

        /// <summary>
        /// The last count the DAQ reported.
        /// </summary>
        public int EncoderCount
        {
            get { return encoder.Count; }
            set { if (value != encoder.Count) encoder.Count = value; }
        }

        /// <summary>
        /// Part angle from the count, 0 to 360: an encoder on the part turns once per part
        /// revolution (EncoderResolution counts); one on the motor gives the measured
        /// PartPositionResolution counts per part revolution. 0 while that count is unknown.
        /// </summary>
        public double PartAngleDegrees
        {
            get
            {
                int countsPerRev = EncoderLocation == AngleSensor.EncoderAttachedToMotor ? MODEL.PartPositionResolution : EncoderResolution;
                if (countsPerRev <= 0)
                    return 0;
                double angle = (360.0 * EncoderCount / countsPerRev) % 360.0;
                return angle < 0 ? angle + 360.0 : angle;
            }
        }

        /// <summary>
        /// Back to the default settings; each value is raised, then its ...Default name.
        /// </summary>
        public void Reset()
        {
            logger.Debug("Encoder Reset:");
            encoder.Reset();
            NotifyPropertyChanged("EncoderCountDefault");
            NotifyPropertyChanged("EncoderResolutionDefault");
            NotifyPropertyChanged("EncoderDirectionDefault");
            NotifyPropertyChanged("EncoderLocationDefault");
            NotifyPropertyChanged("UsingEncoderIndexDefault");
        }

        /// <summary>
        /// Makes the current part position the new zero: the DAQ zeroes its count and the balance
        /// calculation moves its angles by the angle the part stood at.
        /// </summary>
        public void ZeroPartAngle()
        {
            double preZeroAngle = PartAngleDegrees;
            logger.Debug("Zeroing part angle at {0} degrees", preZeroAngle);
            if (MODEL.DAQCommandSetEncoderZero())
            {
                EncoderCount = 0;
                MODEL.MEAS.BalCalc.UpdateForNewPartZero(preZeroAngle * Math.PI / 180.0);
            }
        }
    }
}
