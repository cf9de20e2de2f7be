/*
 * Holds the job and part identity settings plus a position resolution, each starting from the
 * named constant above its field, and copies all five to and from Model.Job.
 */
namespace Balancer.SettingsModel
{
    public class Job
    {
        /// <summary>
        /// Equals the Encoder settings' default resolution of 360.
        /// </summary>
        public const int PositionResolutionDefault = 360;
        public const string PartNameDefault = "Default Part Name";
        public const string PartDescriptionDefault = "Default Part Description";
        public const string JobNameDefault = "Default Job Name";
        public const string CustomerNameDefault = "Default Customer Name";

        public int positionResolution = PositionResolutionDefault;
        public string customerName = CustomerNameDefault;
        public string jobName = JobNameDefault;
        public string partDescription = PartDescriptionDefault;
        public string partName = PartNameDefault;
        public Job() { }
        /// <summary>
        /// Overwrites every initializer value, so none of the constants remain after construction
        /// from a model.
        /// </summary>
        public Job(Model.Job model)
        {
            positionResolution = model.positionResolution;
            customerName = model.customerName;
            jobName = model.jobName;
            partDescription = model.partDescription;
            partName = model.partName;
        }

        /// <summary>
        /// Returns a new Model.Job on each call; its string fields point at the same immutable
        /// string instances as this object.
        /// </summary>
        public Model.Job GetModel()
        {
            Model.Job model = new Model.Job();
            model.positionResolution = positionResolution;
            model.customerName = customerName;
            model.jobName = jobName;
            model.partDescription = partDescription;
            model.partName = partName;
            return model;
        }

        public void LoadLegacySettings() { }
    }
}
