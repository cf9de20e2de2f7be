/*
 * Links a part file on disk to the part model. The model constructor writes a new Part wrapper to
 * path, and GetModel reads it back and converts it; unlike the job file, no encoder is needed.
 */
using System.IO;
using System.Xml.Serialization;

namespace Balancer.JobSettingsModel {
	public class PartFile {
		public const string Extension = "prt";
		public static readonly string FileFilter = string.Format
		(
            "Balancer Part Files (.{0})|*.{0}", Extension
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

		public PartFile() {
		}

		public PartFile(Balancer.JobModel.Part model) {
			// path still holds PathDefault when this runs, so the part is always written to the
			// default file.
			Part.Serialize(path, new Part(model));
		}

		private Part Deserialize() {
			return Part.Deserialize(path);
		}

		public Balancer.JobModel.Part GetModel() {
            return Deserialize().GetModel();
		}
	}
}
