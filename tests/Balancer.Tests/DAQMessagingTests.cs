/*
 * Runs the Balancer's DAQ messaging against a live DAQ server process that one shared xUnit
 * fixture starts and keeps for the whole collection. Tests build requests with DAQMessaging, send
 * them with Exchange and check the parsed replies, or the error fields left when a request fails.
 * A second class drives LegacyModel's DAQ commands against the same process. A third class, with
 * no server, checks the reply timeout. Each constructor pings first, which starts the server again
 * if it is not running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Balancer;
using Balancer.SettingsModel;
using Chilkat;
using Xunit;

namespace Balancer.Tests
{
	/// <summary>
	/// Classes marked with this collection name share one DaqServer instance and are not run in
	/// parallel, so only one server process holds the port.
	/// </summary>
	[CollectionDefinition("DAQ server process")]
	public class DaqServerCollection : ICollectionFixture<DAQServer.Tests.DaqServer>
	{
	}

	/// <summary>
	/// The Balancer's DAQ messaging against the real DAQ server.
	/// </summary>
	[Collection("DAQ server process")]
	public class DAQMessagingTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new test class object for each test, so each test gets its own
		/// DAQMessaging, closed in Dispose.
		/// </summary>
		private readonly DAQMessaging daqm = new DAQMessaging(DAQServer.Tests.DaqServer.Endpoint);

		public DAQMessagingTests(DAQServer.Tests.DaqServer server)
		{
			server.Send("PingController");
		}

		public void Dispose()
		{
			daqm.Dispose();
		}

		[Fact]
		public void EachConfigurationFieldReachesTheServerUnderItsName()
		{
			Xml request = daqm.SetDAQConfigRequest(MeasurementModes.EncoderOnPartWithIndex, 720, EncoderDirections.Reversed,
				600, 1500, 5, SensorSets.SensorsTwoAndThree, 8, 12.5);
			Assert.NotNull(daqm.Exchange(request));

			// A field under a name the server does not read would come back with the server's default.
			Xml config = daqm.Exchange(DAQMessaging.GetDAQConfigCmdName);
			// Compares the text of each field in the request with the same field in the reply, so
			// both the name and the written form must match.
			foreach (string name in new[] { DAQMessaging.MeasurementModeName, DAQMessaging.EncoderResolutionName, DAQMessaging.EncoderDirectionName,
				DAQMessaging.MinRPMThresholdName, DAQMessaging.MaxRPMThresholdName, DAQMessaging.RevolutionsName, DAQMessaging.SensorsName,
				DAQMessaging.IndexTargetSamplesPerRevName, DAQMessaging.MeasurementTimeOutName })
				Assert.Equal(request.GetChildContent(name), config.GetChildContent(name));
		}

		[Fact]
		public void WholeMeasurementIsFetchedIntoRevData()
		{
			Assert.NotNull(daqm.Exchange(daqm.SetDAQConfigRequest(MeasurementModes.EncoderOnPartNoIndex, 360, EncoderDirections.Normal,
				0, 2000, 3, SensorSets.SensorsOneAndThree, 4, 15)));
			Assert.NotNull(daqm.Exchange(DAQMessaging.StartMeasurementCmdName));
			string state = DAQMessaging.MeasurementStatusInProgress;
			// Polls at most ten times and stops as soon as the state leaves in-progress; the last
			// state read must be Complete.
			for (int polls = 0; polls < 10 && state == DAQMessaging.MeasurementStatusInProgress; polls++)
				state = daqm.Exchange(DAQMessaging.GetMeasurementStatusCmdName).GetChildWithTag(DAQMessaging.MeasurementStatusName).GetAttrValue(DAQMessaging.MeasurementStateName);
			Assert.Equal("Complete", state);

			Xml common = daqm.Exchange(DAQMessaging.GetMeasurementCommonDataCmdName);
			Assert.Equal(3, common.GetChildIntValue(DAQMessaging.NumberOfRevolutionsName));
			for (int rev = 1; rev <= 3; rev++)
			{
				int[] left, right;
				// Revolutions are numbered from 1, matching the three that the common data
				// reports; the checks below cover both out arrays.
				RevData revData = DAQMessaging.ParseRevolutionData(daqm.Exchange(daqm.RevolutionDataRequest(rev)), SensorSets.SensorsOneAndThree, null, out left, out right);
				Assert.Equal(360, revData.NumSamples);
				// 60.0 / 1200 is 0.05, compared to nine decimal places.
				Assert.Equal(60.0 / 1200, revData.Duration, 9);
				// The simulator's samples swing by 100 about mid-scale; a wrong sensor name would read 0.
				Assert.All(left.Concat(right), sample => Assert.InRange(sample, 1948, 2148));
			}
		}

		[Fact]
		public void RefusedValueIsReportedAsError()
		{
			// Only the resolution is given; the refusal must make Exchange return null and leave
			// error number 7 with a message naming Resolution.
			Assert.Null(daqm.Exchange(daqm.SetDAQConfigRequest(null, 1000, null, null, null, null, null, null, null)));
			Assert.Equal(7, daqm.LastErrorNumber);
			Assert.Contains("Resolution", daqm.LastErrorMessage);
		}

		[Fact]
		public void EveryRequestTheBalancerBuildsIsAccepted()
		{
			// MakeXMLCmdSamples returns all requests as one text; Split drops each "<?xml"
			// separator, so it is put back before parsing, and RemoveEmptyEntries drops the empty
			// piece before the first declaration.
			foreach (string text in daqm.MakeXMLCmdSamples().Split("<?xml", StringSplitOptions.RemoveEmptyEntries))
			{
				Xml request = new Xml();
				Assert.True(request.LoadXml("<?xml" + text));
				// Shutting down would end the server.
				if (request.GetAttrValue(DAQMessaging.CmdTypeAttributeName) != DAQMessaging.ShutdownDAQSubsystemCmdName)
					Assert.True(daqm.Exchange(request) != null, request.GetXml() + " refused: " + daqm.LastErrorMessage);
			}
		}
	}

	/// <summary>
	/// The LegacyModel's own DAQ commands against the real DAQ server. Its constructor needs the WPF application,
	/// so the model is built bare, with DAQM and the measurement and encoder settings of a default settings document.
	/// </summary>
	[Collection("DAQ server process")]
	public class LegacyModelDAQTests : IDisposable
	{
		private readonly LegacyModel model;

		public LegacyModelDAQTests(DAQServer.Tests.DaqServer server)
		{
			server.Send("PingController");
			Balancer.Model.ModelRoot settings = new SettingsModelRoot().GetModel();
			// Sets only the backing fields of DAQM, MEAS and ENC; the measurement and encoder get
			// view models built from the default settings.
			model = Bare<LegacyModel>(("<DAQM>k__BackingField", new DAQMessaging(DAQServer.Tests.DaqServer.Endpoint)),
				("<MEAS>k__BackingField", Bare<Legacy.Measurement>(("model", settings.measurement), ("measurement", new Balancer.ViewModel.Measurement(settings.measurement)))),
				("<ENC>k__BackingField", Bare<Legacy.Encoder>(("encoder", new Balancer.ViewModel.Encoder(settings.encoder)))));
		}

		private static T Bare<T>(params (string Name, object Value)[] fields)
		{
			// GetUninitializedObject runs no constructor, so every field not named stays null or
			// zero; a wrong field name makes GetField return null and SetValue throw.
			T bare = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
			foreach (var field in fields)
				typeof(T).GetField(field.Name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bare, field.Value);
			return bare;
		}

		public void Dispose()
		{
			model.DAQM.Dispose();
		}

		[Fact]
		public void ConfigurationIsSentAgainAfterResetAndFirmwareLoadSoTheNextMeasurementIsRead()
		{
			// Runs the reset and then the firmware load, each followed by a full measurement whose
			// common data must show MEAS's sensors and revolution count.
			foreach (Func<bool> command in new Func<bool>[] { model.DAQCommandResetController, model.DAQCommandLoadFirmware })
			{
				Assert.True(command());
				Assert.True(model.DAQCommandStartMeasurement());
				for (int polls = 0; polls < 10 && model.MEAS.MeasurementInProgress; polls++)
					Assert.True(model.DAQCommandGetMeasurementStatus());
				Xml common = model.DAQM.Exchange(DAQMessaging.GetMeasurementCommonDataCmdName);
				Assert.Equal(model.MEAS.SensorsSelected, DAQMessaging.SensorsFromWireName(common.GetChildContent(DAQMessaging.SensorsName)));
				Assert.Equal(model.MEAS.MeasurementRevs, common.GetChildIntValue(DAQMessaging.NumberOfRevolutionsName));
			}
		}
	}

	public class DAQMessagingWithoutServerTests
	{
		[Fact]
		public void NoReplyIsReportedAndTheNextRequestIsSent()
		{
			// No server listens on this port, and the 200 ms timeout keeps each failed exchange
			// short.
			using (DAQMessaging daqm = new DAQMessaging("tcp://127.0.0.1:55554") { ReplyTimeoutMs = 200 })
			{
				Assert.Null(daqm.Exchange(DAQMessaging.PingControllerCmdName));
				Assert.Equal(-1, daqm.LastErrorNumber);
				// A second request after the timeout must fail the same way rather than throw,
				// showing DAQMessaging can still send.
				Assert.Null(daqm.Exchange(DAQMessaging.PingControllerCmdName));
				Assert.Contains("no reply", daqm.LastErrorMessage);
			}
		}
	}
}
