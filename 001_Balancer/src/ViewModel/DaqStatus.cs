/*
 * Holds the DAQ layer's status for binding. It has four plain fields, each exposed by a property
 * whose setter stores the value and then raises PropertyChanged, with no validation and no check
 * for an unchanged value. Revision level and the initialized flag start from the settings model's
 * defaults; polling starts false.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// State of the DAQ layer: board revision, which layer is in use, and whether it is initialized
    /// and being polled. Every setter raises PropertyChanged under its own name.
    /// </summary>
    public class DaqStatus : INotifyPropertyChanged2
    {
        /// <summary>
        /// Until the properties are assigned, these values come from SettingsModel defaults, not
        /// from the board.
        /// </summary>
        private DAQBoardRevs revisionLevel = Balancer.SettingsModel.DaqStatus.RevisionLevelDefault;
        private bool isPolling;
        private bool isInitialized = Balancer.SettingsModel.DaqStatus.IsInitializedDefault;
        /// <summary>
        /// Holds its type's default value until DaqLayer is assigned.
        /// </summary>
        private DAQLayer daqLayer;

        public DAQBoardRevs RevisionLevel
        {
            get { return revisionLevel; }
            set
            {
                revisionLevel = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsPolling
        {
            get { return isPolling; }
            set
            {
                isPolling = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
            set
            {
                isInitialized = value;
                NotifyPropertyChanged();
            }
        }

        public DAQLayer DaqLayer
        {
            get { return daqLayer; }
            set
            {
                daqLayer = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Initialized with an empty handler, so NotifyPropertyChanged needs no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
