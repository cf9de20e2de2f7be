/*
 * Links a job file on disk to the job model. The model constructor writes a new Job wrapper to
 * path, and GetModel reads that file back and rebuilds the model with the encoder it is given.
 */
using System.IO;
using System.Xml.Serialization;

using Balancer.Model;

namespace Balancer.JobSettingsModel {
	public class JobFile {
		public const string Extension = "job";
		/// <summary>
		/// With Extension "job" this evaluates to "Balancer Job Files (.job)|*.job", the
		/// description|pattern pair that file dialog filters expect.
		/// </summary>
		public static readonly string FileFilter = string.Format
		(
            "Balancer Job Files (.{0})|*.{0}", Extension
		);
		public static readonly string FilenameDefault = "Default." + Extension;
		public static readonly string PathDefault = Path.Combine
		(
			Provisional.BalancerAppLocation 
		,	"Data"
		,	FilenameDefault
		);

        [XmlAttribute]
		public string path = PathDefault;

		public JobFile() {
		}

		public JobFile(Balancer.JobModel.Job model) {
			// Field initializers run before this body, so path is still PathDefault here and the
			// job is always written to the default file.
			Job.Serialize(path, new Job(model));
		}

		private Job Deserialize() {
			return Job.Deserialize(path);
		}

		public Balancer.JobModel.Job GetModel(Balancer.Model.Encoder encoder) {
			var job = Deserialize().GetModel(encoder);

			return job;
		}
	}
}
