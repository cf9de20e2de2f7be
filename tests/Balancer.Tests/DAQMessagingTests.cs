using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Balancer;
using Chilkat;
using Xunit;

namespace Balancer.Tests
{
	/// <summary>
	/// Runs the real DAQ server for the tests of one collection and ends it afterwards. The lock file
	/// is the one the DAQ server tests take, so two test assemblies never run servers on the one port.
	/// </summary>
	public sealed class DaqServerProcess : IDisposable
	{
		public const string Endpoint = "tcp://127.0.0.1:55555";
		private readonly FileStream gate;
		private readonly Process process;

		public DaqServerProcess()
		{
			string lockPath = Path.Combine(Path.GetTempPath(), "daq-server-tests.lock");
			for (int tries = 0; gate == null; tries++)
			{
				try { gate = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
				catch (IOException) when (tries < 1200) { Thread.Sleep(250); }
			}
			// The server will not run beside another of its name.
			for (int tries = 0; tries < 40 && Process.GetProcessesByName("DAQConsoleServer").Any(p => !p.HasExited); tries++)
				Thread.Sleep(250);

			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Balancer.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			string configuration = AppContext.BaseDirectory.Contains("/Release/") ? "Release" : "Debug";
			string server = Path.Combine(dir, "002_DAQConsoleServer", "bin", configuration, "net10.0", "DAQConsoleServer");
			process = Process.Start(new ProcessStartInfo(server, "-d A6 -s A2") { RedirectStandardOutput = true, UseShellExecute = false });
			process.OutputDataReceived += delegate { };
			process.BeginOutputReadLine();

			for (int tries = 0; ; tries++)
			{
				try
				{
					using (TcpClient client = new TcpClient())
						client.Connect("127.0.0.1", 55555);
					break;
				}
				catch (SocketException) when (tries < 200 && !process.HasExited) { Thread.Sleep(100); }
			}
		}

		public void Dispose()
		{
			if (!process.HasExited)
			{
				process.Kill();
				process.WaitForExit();
			}
			process.Dispose();
			gate.Dispose();
		}
	}

	[CollectionDefinition("DAQ server process")]
	public class DaqServerCollection : ICollectionFixture<DaqServerProcess>
	{
	}

	/// <summary>
	/// The Balancer's DAQ messaging against the real DAQ server.
	/// </summary>
	[Collection("DAQ server process")]
	public class DAQMessagingTests : IDisposable
	{
		private readonly DAQMessaging daqm = new DAQMessaging(DaqServerProcess.Endpoint);

		public void Dispose()
		{
			daqm.Dispose();
		}

		[Fact]
		public void ConfigurationIsSetAndReadBack()
		{
			Assert.NotNull(daqm.Exchange(daqm.SetDAQConfigRequest(MeasurementModes.EncoderOnPartWithIndex, 720, EncoderDirections.Reversed,
				600, 1500, 5, SensorSets.SensorsTwoAndThree, 8, 12.5)));

			Xml config = daqm.Exchange(DAQMessaging.GetDAQConfigCmdName);
			Assert.Equal("EncoderOnPartWithIndex", config.GetChildContent(DAQMessaging.MeasurementModeName));
			Assert.Equal(720, config.GetChildIntValue(DAQMessaging.EncoderResolutionName));
			Assert.Equal("Reversed", config.GetChildContent(DAQMessaging.EncoderDirectionName));
			Assert.Equal(600, config.GetChildIntValue(DAQMessaging.MinRPMThresholdName));
			Assert.Equal(1500, config.GetChildIntValue(DAQMessaging.MaxRPMThresholdName));
			Assert.Equal(5, config.GetChildIntValue(DAQMessaging.RevolutionsName));
			Assert.Equal(SensorSets.SensorsTwoAndThree, DAQMessaging.SensorsFromWireName(config.GetChildContent(DAQMessaging.SensorsName)));
			Assert.Equal(8, config.GetChildIntValue(DAQMessaging.IndexTargetSamplesPerRevName));
			Assert.Equal(12.5, DAQMessaging.ParseDouble(config.GetChildContent(DAQMessaging.MeasurementTimeOutName)));
		}

		[Fact]
		public void WholeMeasurementIsFetchedIntoRevData()
		{
			Assert.NotNull(daqm.Exchange(daqm.SetDAQConfigRequest(MeasurementModes.EncoderOnPartNoIndex, 360, EncoderDirections.Normal,
				0, 2000, 3, SensorSets.SensorsOneAndThree, 4, 15)));
			Assert.NotNull(daqm.Exchange(DAQMessaging.StartMeasurementCmdName));
			string state = DAQMessaging.MeasurementStatusInProgress;
			for (int polls = 0; polls < 10 && state == DAQMessaging.MeasurementStatusInProgress; polls++)
				state = daqm.Exchange(DAQMessaging.GetMeasurementStatusCmdName).GetChildWithTag(DAQMessaging.MeasurementStatusName).GetAttrValue(DAQMessaging.MeasurementStateName);
			Assert.Equal("Complete", state);

			Xml common = daqm.Exchange(DAQMessaging.GetMeasurementCommonDataCmdName);
			Assert.Equal(3, common.GetChildIntValue(DAQMessaging.NumberOfRevolutionsName));
			for (int rev = 1; rev <= 3; rev++)
			{
				int[] left, right;
				RevData revData = DAQMessaging.ParseRevolutionData(daqm.Exchange(daqm.RevolutionDataRequest(rev)), SensorSets.SensorsOneAndThree, null, out left, out right);
				Assert.Equal(360, revData.NumSamples);
				Assert.Equal(60.0 / 1200, revData.Duration, 9);
				// The simulator's samples swing by 100 about mid-scale; a wrong sensor name would read 0.
				Assert.All(left.Concat(right), sample => Assert.InRange(sample, 1948, 2148));
				Assert.Equal(360, right.Length);
			}
		}

		[Fact]
		public void RefusedValueIsReportedAsError()
		{
			Assert.Null(daqm.Exchange(daqm.SetDAQConfigRequest(null, 1000, null, null, null, null, null, null, null)));
			Assert.Equal(7, daqm.LastErrorNumber);
			Assert.Contains("Resolution", daqm.LastErrorMessage);
		}

		[Fact]
		public void EveryRequestTheBalancerBuildsIsAccepted()
		{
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

	public class DAQMessagingWithoutServerTests
	{
		[Fact]
		public void NoReplyIsReportedAndTheNextRequestIsSent()
		{
			using (DAQMessaging daqm = new DAQMessaging("tcp://127.0.0.1:55554") { ReplyTimeoutMs = 200 })
			{
				Assert.Null(daqm.Exchange(DAQMessaging.PingControllerCmdName));
				Assert.Equal(-1, daqm.LastErrorNumber);
				Assert.Null(daqm.Exchange(DAQMessaging.PingControllerCmdName));
				Assert.Contains("no reply", daqm.LastErrorMessage);
			}
		}
	}
}
