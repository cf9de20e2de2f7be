namespace Balancer.JobModel {
	/// <summary>
	/// The contents of a job file: job identity, measurement settings, history and the part.
	/// </summary>
	public class Job {
		public int positionResolution;
		public string operatorName;
		public string customerName;
		public string jobName;
		public Balancer.Model.Measurement measurement;
		public Balancer.Model.History history;
		public Part part;

		public Job() {
		}

		/// <summary>
		/// Reads the job from the model; measurement and history are the model's own objects.
		/// </summary>
		public Job(Balancer.Model.ModelRoot model) {
			positionResolution = model.job.positionResolution;
			operatorName = model.machine.operatorName;
			customerName = model.job.customerName;
			jobName = model.job.jobName;
			measurement = model.measurement;
			history = model.history;
			part = new Part(model);
		}

		/// <summary>
		/// Applies the job to the model: the measurement object is replaced, the history entries
		/// are taken over (its report settings stay), and the part is applied through Part.Modify.
		/// </summary>
		public void Modify(Balancer.Model.ModelRoot model) {
			model.job.positionResolution = positionResolution;
			model.machine.operatorName = operatorName;
			model.job.customerName = customerName;
			model.job.jobName = jobName;
			model.measurement = measurement;
			model.history.entries = history.entries;
			part.Modify(model);
		}
	}
}
