using System;
using System.IO;
using NLog;
using ZALTEMEX.Quantities;
using Balancer.Model;
using Balancer.ViewModel;

using Utilities;
using System.Xml;

namespace Balancer.JobSettingsModel {
	/// <summary>
	/// Root of a part file. Every section starts at its defaults, so a file with missing elements
	/// still loads.
	/// </summary>
	public class Part {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
		public const string PartNameDefault = "Default Part Name";
		public const string PartDescriptionDefault = "Default Part Description";

		public Slug slug			= new Slug();
		public Machine machine		= new Machine();
		public Sensors sensors		= new Sensors();
		public Planes planes		= new Planes();
		public Rotor rotor			= new Rotor();
		public Drill drill			= new Drill();
		public string partDescription = PartDescriptionDefault;
		public string partName        = PartNameDefault;

        // System.Xml.Serialization.XmlSerializer requires an empty constructor
        public Part() {
        }

        public Part(Balancer.JobModel.Part model) {
			slug				= new Slug(model.slug);
			machine				= new Machine(model.machine);
			sensors				= new Sensors(model.sensors);
			planes				= new Planes(model.planes);
			rotor				= new Rotor(model.rotor);
			drill				= new Drill(model.drill);
			partDescription		= model.partDescription;
			partName			= model.partName;
		}

		public Balancer.JobModel.Part GetModel() {
			var part = new Balancer.JobModel.Part();
			part.partDescription	= partDescription;
			part.partName			= partName;

			part.slug				= slug		.GetModel();
			part.machine			= machine	.GetModel();
			part.planes				= planes	.GetModel();
			part.rotor				= rotor		.GetModel();
			part.drill				= drill		.GetModel();
			part.sensors			= sensors	.GetModel();
			return part;
		}

		/// <summary>
		/// A missing or unreadable file (IOException) and malformed XML both return a default Part,
		/// so the caller cannot tell it from a loaded one.
		/// </summary>
		public static Part Deserialize(string path) {
			try {
				using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
					try {
						return Serializer.DeserializeFromXml<Part>(stream);
                    } catch (InvalidOperationException ex) {
                        if (ex.InnerException is XmlException) { // Often file is empty or corrupted
                            logger.Error("Invalid XML in part file.", ex);
                            logger.Info("Using default part data.");
                        } else {
                            logger.Error("Unknown internal error while loading part.", ex);
                        }
                        return new Part();
					}
				}
			}
			catch (IOException ex) {
				logger.Info("Failed to load file: " + path, ex);
				logger.Info("Using default part data.");
				return new Part();
			}
		}

		public static void Serialize(string path, Part part) {
			try {
				// FileMode.Create overwrites an existing file. An IOException is only logged, so
				// the caller gets no sign the save failed.
				using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write)) {
					Serializer.SerializeToXml(part, stream);
				}
			}
			catch (IOException ex) {
				logger.Info("Failed to save file: " + path, ex);
			}
		}
	}
}
