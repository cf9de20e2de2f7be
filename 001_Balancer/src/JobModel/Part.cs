namespace Balancer.JobModel {
	/// <summary>
	/// The contents of a part file: slug, machine, sensors, planes, rotor, drill and part identity.
	/// </summary>
	public class Part {
		public Balancer.Model.Slug slug;
		public Machine machine;
		public Balancer.Model.Sensors sensors;
		public Balancer.Model.Planes planes;
		public Balancer.Model.Rotor rotor;
		public Balancer.Model.Drill drill;
		public string partDescription;
		public string partName;

		public Part() {
		}

		/// <summary>
		/// Reads the part from the model; the object members are the model's own objects.
		/// </summary>
		public Part(Balancer.Model.ModelRoot model) {
			slug = model.slug;
			machine = new Machine();
			machine.maxPartRadius = model.machine.maxRadius;
			sensors = model.sensors;
			planes = model.planes;
			rotor = model.rotor;
			drill = model.drill;
			partDescription = model.job.partDescription;
			partName = model.job.partName;
		}

		/// <summary>
		/// Applies the part to the model, replacing its slug, sensors, planes, rotor and drill.
		/// </summary>
		public void Modify(Balancer.Model.ModelRoot model) {
			model.slug = slug;
			model.machine.maxRadius = machine.maxPartRadius;
			model.sensors = sensors;
			model.planes = planes;
			model.rotor = rotor;
			model.drill = drill;
			model.job.partDescription = partDescription;
			model.job.partName = partName;
		}
	}

	/// <summary>
	/// The machine data a part file keeps.
	/// </summary>
	public class Machine {
		public double maxPartRadius;

		public Machine() {
		}
	}
}
