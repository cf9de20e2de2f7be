/*
 * Stores the DAQ board revision level, taken from the view-model status object and returned as a
 * new Balancer.Model.DaqStatus; the revision level is the only value carried over.
 */
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class DaqStatus
    {
        public const DAQBoardRevs RevisionLevelDefault = DAQBoardRevs.A6;
        public const bool IsInitializedDefault = false;

        /// <summary>
        /// Starts at A6, the same value as RevisionLevelDefault but written as a literal, so
        /// changing the constant alone leaves this default as it is.
        /// </summary>
        public DAQBoardRevs revisionLevel = DAQBoardRevs.A6;

        public DaqStatus() { }

        public DaqStatus(Balancer.ViewModel.DaqStatus daqStatus)
        {
            revisionLevel = daqStatus.RevisionLevel;
        }

        public Balancer.Model.DaqStatus GetModel()
        {
            Balancer.Model.DaqStatus newModel = new Balancer.Model.DaqStatus();
            newModel.revisionLevel = revisionLevel;
            return newModel;
        }
    }
}
