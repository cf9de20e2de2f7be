using System;
using Balancer.JobModel;
using Balancer.Model;

namespace Balancer.JobModel {
    /// <summary>
    /// Container of data relating to the *physical* dimensions of a drill bit and its use.
    /// </summary>
	public class DebugDrill : IDrill {
		private double diameter;
		private double includedTipAngle;
		private double bitDepthMaximum;
        private double operatorDepthMaximum;
        private double drillHoleClearance;

        /// <summary>
        /// Throws on every property get or set while a debugger is attached, so any use through the
        /// properties stops there.
        /// </summary>
        private static void Debug() {
            if (global::Utilities.Debugging.IsDebuggerPresent()) {
                throw new Exception("DebugDrill: Drill used before initialized.");
            }
        }

        public double Diameter {
			get { Debug(); return diameter; }
			set { Debug(); diameter = value; }
		}
		public double IncludedTipAngle {
			get { Debug(); return includedTipAngle; }
			set { Debug(); includedTipAngle = value; }
		}
		public double BitDepthMaximum {
			get { Debug(); return bitDepthMaximum; }
			set { Debug(); bitDepthMaximum = value; }
		}
        public double OperatorDepthMaximum {
            get { Debug(); return operatorDepthMaximum; }
            set { Debug(); operatorDepthMaximum = value; }
        }
		public double DrillHoleClearance {
			get { Debug(); return drillHoleClearance; }
			set { Debug(); drillHoleClearance = value; }
		}

        public DebugDrill() {
            Reset();
        }

        /// <summary>
        /// Writes the backing fields directly; going through the properties would throw under a
        /// debugger, including from the constructor.
        /// </summary>
        public void Reset() {
            // 1.0 × 0.0254 = 0.0254 diameter, 1.5 × 0.0254 = 0.0381 depths, 0.05 × 0.0254 =
            // 0.00127 clearance.
            diameter = 1.0 * 0.0254;
            includedTipAngle = 2.059488517353309329533396353808E+00;
            bitDepthMaximum = 1.5 * 0.0254;
            operatorDepthMaximum = 1.5 * 0.0254;
            drillHoleClearance = 0.05 * 0.0254;
        }
	}

    /// <summary>
    /// Container of data relating to the *physical* dimensions of a drill bit and its use.
    /// </summary>
	public class Drill : IDrill {
		private double diameter;
		private double includedTipAngle;
		private double bitMaxDepth;
		private double operatorMaxDepth;
        private double drillHoleClearance;

		public double Diameter {
			get { return diameter; }
			set { diameter = value; }
		}
		public double IncludedTipAngle {
			get { return includedTipAngle; }
			set { includedTipAngle = value; }
		}
		public double BitDepthMaximum {
			get { return bitMaxDepth; }
			set { bitMaxDepth = value; }
		}
		public double OperatorDepthMaximum {
			get { return operatorMaxDepth; }
			set { operatorMaxDepth = value; }
		}
		public double DrillHoleClearance {
			get { return drillHoleClearance; }
			set { drillHoleClearance = value; }
		}

        public Drill() {
            Reset();
        }

		/// <summary>
		/// Same values as DebugDrill.Reset and the Slug defaults; keep them in step.
		/// </summary>
		public void Reset() {
			Diameter				= 1.0 * 0.0254;
            IncludedTipAngle        = 2.059488517353309329533396353808E+00;
			BitDepthMaximum			= 1.5 * 0.0254;
            OperatorDepthMaximum    = 1.5 * 0.0254;
            DrillHoleClearance      = 0.05 * 0.0254;
		}

		/// <summary>
		/// Copies into an existing Balancer.Model.Drill rather than returning one; drill must not
		/// be null.
		/// </summary>
		public void Modify(Balancer.Model.Drill drill) {
			drill.Diameter					= Diameter;
			drill.IncludedTipAngle			= IncludedTipAngle;
			drill.BitDepthMaximum			= BitDepthMaximum;
            drill.OperatorDepthMaximum      = OperatorDepthMaximum;
            drill.DrillHoleClearance        = DrillHoleClearance;
		}
	}

	// Prevent edits to undesired properties, for safe transfer from Model to View.
	// We will also use this pattern for settings in the View.
	// Note: We expect that the outer object is at least IDrill, since that's what the
	// View currently binds to.  Since the properties defer implementation to the outer
	// object, the "proxy" and the outer object are mostly the same, though this shows the
	// pattern for the future, where the proxy class will need to transform the model,
	// especially small-z to big-z for use in WPF.
	public class DrillProxy : IDrill {
		/// <summary>
		/// Every property forwards here, so replacing this field redirects all reads and writes.
		/// </summary>
		public IDrill drill;

		// Init drill to avoid accidental multiple inits of backing properties.
        public DrillProxy() : this(new DebugDrill()) {
        }

		/// <summary>
		/// Reset runs on construction, so the wrapped drill's values are overwritten with defaults.
		/// With DebugDrill this does not throw, since its Reset skips the checking properties.
		/// </summary>
		public DrillProxy(IDrill inner) {
			drill = inner;
			Reset();
		}

		public double Diameter {
			get { return drill.Diameter; }
			set { drill.Diameter = value; }
		}
		public double IncludedTipAngle {
			get { return drill.IncludedTipAngle; }
			set { drill.IncludedTipAngle = value; }
		}
		public double BitDepthMaximum {
			get { return drill.BitDepthMaximum; }
			set { drill.BitDepthMaximum = value; }
		}
        public double OperatorDepthMaximum {
            get { return drill.OperatorDepthMaximum; }
            set { drill.OperatorDepthMaximum = value; }
        }
		public double DrillHoleClearance {
			get { return drill.DrillHoleClearance; }
			set { drill.DrillHoleClearance = value; }
		}

		public void Reset() {
			drill.Reset();
		}
	}
}
