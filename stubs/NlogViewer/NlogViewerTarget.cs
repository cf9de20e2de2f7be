/*
 * Stand-in for NlogViewer.NlogViewerTarget, the NLog target of the same package (NLog.config names
 * it as xsi:type="NlogViewer"): it hands every message NLog sends it on to LogReceived, where the
 * viewer control listens. The stand-in control here does not listen.
 */
using System;
using NLog.Common;
using NLog.Targets;

namespace NlogViewer
{
	/// <summary>
	/// The NLog target that feeds the viewer controls.
	/// </summary>
	[Target("NlogViewer")]
	public class NlogViewerTarget : Target
	{
		/// <summary>
		/// Raised for each message written to this target.
		/// </summary>
		public event Action<AsyncLogEventInfo> LogReceived;

		protected override void Write(AsyncLogEventInfo logEvent)
		{
			base.Write(logEvent);
			LogReceived?.Invoke(logEvent);
		}
	}
}
