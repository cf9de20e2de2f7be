namespace Balancer.Model
{
    /// <summary>
    /// Job and part identity plus position resolution.
    /// </summary>
    public class Job
    {
        public int positionResolution;
        public string customerName;
        public string jobName;
        public string partDescription;
        public string partName;

        public Job()
        {
            Reset();
        }

        /// <summary>
        /// Returns every field to the SettingsModel.Job defaults.
        /// </summary>
        public void Reset()
        {
            positionResolution = SettingsModel.Job.PositionResolutionDefault;
            customerName = SettingsModel.Job.CustomerNameDefault;
            jobName = SettingsModel.Job.JobNameDefault;
            partDescription = SettingsModel.Job.PartDescriptionDefault;
            partName = SettingsModel.Job.PartNameDefault;
        }
    }
}
