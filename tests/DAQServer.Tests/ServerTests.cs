/*
 * Drives a live DAQ server process through its XML request/reply API and checks each command's
 * reply against fixed expectations. Every test shares one server through an xUnit collection
 * fixture, sends requests via its Send or SendRaw, and reads the reply's elements and attributes
 * by name. AssertOK and AssertError hold the envelope checks common to all replies. Tests that
 * change settings read them back in the same method rather than relying on another test's state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DAQServer.Tests
{
	/// <summary>
	/// xUnit builds one DaqServer for every class in the "DAQ server" collection and runs those
	/// classes one at a time, so tests see the same process in turn.
	/// </summary>
	[CollectionDefinition("DAQ server")]
	public class ServerCollection : ICollectionFixture<DaqServer>
	{
	}

	/// <summary>
	/// Each job of the DAQ server, through the real program.
	/// </summary>
	[Collection("DAQ server")]
	public class ServerTests
	{
		private readonly DaqServer server;

		/// <summary>
		/// xUnit passes in the shared fixture instead of starting a new server per test.
		/// </summary>
		public ServerTests(DaqServer server)
		{
			this.server = server;
		}

		/// <summary>
		/// A success reply must be an APIMsg whose Type echoes the request's Type, marked Direction
		/// Response and ResponseType OK.
		/// </summary>
		private static void AssertOK(XElement reply, string type)
		{
			Assert.Equal("APIMsg", reply.Name.LocalName);
			Assert.Equal(type, (string)reply.Attribute("Type"));
			Assert.Equal("Response", (string)reply.Attribute("Direction"));
			Assert.Equal("OK", (string)reply.Attribute("ResponseType"));
		}

		/// <summary>
		/// Type and Direction are not checked here, so a reply counts as an error if it has the
		/// given number and any non-empty message.
		/// </summary>
		private static void AssertError(XElement reply, int number)
		{
			Assert.Equal("ERROR", (string)reply.Attribute("ResponseType"));
			Assert.Equal(number, (int)reply.Element("ErrorNumber"));
			Assert.False(string.IsNullOrEmpty((string)reply.Element("ErrorMessage")));
		}

		[Fact]
		public void SubsystemIsInitializedPingedAndReportsItsVersions()
		{
			AssertOK(server.Send("InitDAQSubsystem"), "InitDAQSubsystem");
			AssertOK(server.Send("PingController"), "PingController");
			XElement reply = server.Send("GetControllerVersions");
			AssertOK(reply, "GetControllerVersions");
			// Firmware and Driver must both report the major, minor and private parts of the file
			// version of the server path with ".dll" appended.
			FileVersionInfo version = FileVersionInfo.GetVersionInfo(DaqServer.ServerPath() + ".dll");
			foreach (string part in new[] { "Firmware", "Driver" })
			{
				Assert.Equal(version.FileMajorPart, (int)reply.Element(part).Element("Major"));
				Assert.Equal(version.FileMinorPart, (int)reply.Element(part).Element("Minor"));
				Assert.Equal(version.FilePrivatePart, (int)reply.Element(part).Element("Revision"));
			}
			Assert.Equal("Full", (string)reply.Element("Firmware").Element("FeatureSet"));
			// Only the CPUID's presence is checked, not its value.
			Assert.False(string.IsNullOrEmpty((string)reply.Element("Processor").Element("CPUID")));
		}

		[Fact]
		public void ConfigurationIsSetReadBackAndRefusedWhenOutOfRange()
		{
			// All nine settings go in one request, then each is read back to show none was dropped
			// or altered.
			AssertOK(server.Send("SetDAQConfig", ("MeasurementMode", "EncoderOnPartWithIndex"), ("EncoderResolution", 360), ("EncoderDirection", "Reversed"),
				("MinRPMThreshold", 300), ("MaxRPMThreshold", 1500), ("Revolutions", 5), ("Sensors", "TwoAndThree"), ("IndexTargetSamplesPerRev", 64),
				("MeasurementTimeOut", 30)), "SetDAQConfig");
			XElement config = server.Send("GetDAQConfig");
			AssertOK(config, "GetDAQConfig");
			Assert.Equal("EncoderOnPartWithIndex", (string)config.Element("MeasurementMode"));
			Assert.Equal(360, (int)config.Element("EncoderResolution"));
			Assert.Equal("Reversed", (string)config.Element("EncoderDirection"));
			Assert.Equal(300, (int)config.Element("MinRPMThreshold"));
			Assert.Equal(1500, (int)config.Element("MaxRPMThreshold"));
			Assert.Equal(5, (int)config.Element("Revolutions"));
			Assert.Equal("TwoAndThree", (string)config.Element("Sensors"));
			Assert.Equal(64, (int)config.Element("IndexTargetSamplesPerRev"));
			Assert.Equal(30.0, (double)config.Element("MeasurementTimeOut"));

			// The measured resolution must also show up in a later GetDAQConfig reply.
			Assert.Equal(900, (int)server.Send("MeasurePositionResolution").Element("PositionResolution"));
			Assert.Equal(900, (int)server.Send("GetDAQConfig").Element("PositionResolution"));

			// Each bad value has its own error number: an unknown mode, a resolution past range
			// and a timeout that is not a number.
			AssertError(server.Send("SetDAQConfig", ("MeasurementMode", "EncoderOnTable")), 6);
			AssertError(server.Send("SetDAQConfig", ("EncoderResolution", 721)), 7);
			AssertError(server.Send("SetDAQConfig", ("MeasurementTimeOut", "soon")), 20);
			// Refused requests must leave the earlier accepted resolution of 360 in place.
			Assert.Equal(360, (int)server.Send("GetDAQConfig").Element("EncoderResolution"));
		}

		[Fact]
		public void MeasurementRunsToCompleteAndDeliversASineForEachRevolution()
		{
			// With 8 encoder counts per turn and 2 turns, each revolution should hold 8 samples.
			AssertOK(server.Send("SetDAQConfig", ("MeasurementMode", "EncoderOnPartNoIndex"), ("EncoderResolution", 8), ("Revolutions", 2),
				("Sensors", "OneAndThree")), "SetDAQConfig");
			AssertOK(server.Send("StartDataMeasurement"), "StartDataMeasurement");
			XElement status;
			int polls = 0;
			do
			{
				status = server.Send("GetMeasurementStatus").Element("MeasurementStatus");
				polls++;
			}
			while ((string)status.Attribute("State") == "InProgress" && polls < 10);
			Assert.Equal("Complete", (string)status.Attribute("State"));
			Assert.Equal(100, (int)status.Attribute("PercentDone"));

			XElement common = server.Send("GetMeasurementCommonData");
			// Min and max sit 120 either side of the 1200 start speed.
			Assert.Equal(1200, (int)common.Element("StartRPM"));
			Assert.Equal(1080, (int)common.Element("MinRPM"));
			Assert.Equal(1320, (int)common.Element("MaxRPM"));
			Assert.Equal(2, (int)common.Element("NumberOfRevolutions"));

			XElement revolution = server.Send("GetMeasurementRevolutionData", ("Revolution", 2)).Element("Revolution");
			// The Revolution element's text must begin with the requested revolution number, 2.
			Assert.StartsWith("2", revolution.Nodes().OfType<XText>().First().Value);
			Assert.Equal(8, (int)revolution.Attribute("NumberOfSamples"));
			// 0.05 s is one turn at the 1200 RPM start speed: 60 / 1200.
			Assert.Equal(0.05, (double)revolution.Attribute("Duration"), 6);
			XElement[] samples = revolution.Elements("SampleData").ToArray();
			// The text of each SampleData is its sample index, 1 to 8.
			Assert.Equal(Enumerable.Range(1, 8), samples.Select(s => (int)s));
			foreach (string sensor in new[] { "Sensor1", "Sensor3" })
			{
				int[] values = samples.Select(s => (int)s.Attribute(sensor)).ToArray();
				// 1948 to 2148 is the centre 2048 plus or minus the amplitude 100.
				Assert.All(values, v => Assert.InRange(v, 1948, 2148));
				// Half a turn apart, a sine of amplitude 100 about 2048 sums to twice the centre.
				for (int i = 0; i < 4; i++)
					Assert.InRange(values[i] + values[i + 4], 4094, 4098);
				// A flat line at 2048 would pass the sum check, so the spread must exceed 100 to
				// prove a real swing.
				Assert.True(values.Max() - values.Min() > 100);
			}
			// Sensors OneAndThree leaves Sensor2 out of the samples entirely.
			Assert.Null(samples[0].Attribute("Sensor2"));

			// Abort is still answered OK after the measurement has completed.
			AssertOK(server.Send("AbortMeasurement"), "AbortMeasurement");
		}

		[Fact]
		public void SensorSampleAndEncoderCountAreReportedAndZeroed()
		{
			AssertOK(server.Send("SetDAQConfig", ("Sensors", "OneAndTwo")), "SetDAQConfig");
			XElement sample = server.Send("GetSensorSampleCmd").Element("SampleData");
			// Both sensors selected by OneAndTwo must be reported within the 12-bit range 0 to
			// 4095.
			Assert.InRange((int)sample.Attribute("Sensor1"), 0, 4095);
			Assert.InRange((int)sample.Attribute("Sensor2"), 0, 4095);

			AssertOK(server.Send("SetEncoderCountZeroCmd"), "SetEncoderCountZeroCmd");
			Assert.Equal(0, (int)server.Send("GetEncoderCount").Element("Count"));
			// The test expects the next read after zeroing to return a count of 10.
			Assert.Equal(10, (int)server.Send("GetEncoderCount").Element("Count"));
		}

		[Fact]
		public void VFDOutputsAreSetReadBackAndRefusedPastFullScale()
		{
			AssertOK(server.Send("SetVFDOutputs", ("MotorState", "Run"), ("MotorDirection", "Reverse"), ("VFDOutputPercent", 40)), "SetVFDOutputs");
			XElement vfd = server.Send("GetVFDOutputs");
			Assert.Equal("Run", (string)vfd.Element("MotorState"));
			Assert.Equal("Reverse", (string)vfd.Element("MotorDirection"));
			Assert.Equal(40, (int)vfd.Element("VFDOutputPercent"));
			// 140 percent is refused with error 16, and the earlier 40 must survive.
			AssertError(server.Send("SetVFDOutputs", ("VFDOutputPercent", 140)), 16);
			Assert.Equal(40, (int)server.Send("GetVFDOutputs").Element("VFDOutputPercent"));
		}

		[Fact]
		public void OutputsAreSetReadBackAndInputsReported()
		{
			AssertOK(server.Send("SetOutputs", ("Output1", 1), ("Output2", 0), ("Output3", 1)), "SetOutputs");
			XElement outputs = server.Send("GetOutputs");
			Assert.Equal(new[] { 1, 0, 1 }, new[] { "Output1", "Output2", "Output3" }.Select(o => (int)outputs.Element(o)));
			// A value of 2 on Output1 is refused with error 17.
			AssertError(server.Send("SetOutputs", ("Output1", 2), ("Output2", 0), ("Output3", 0)), 17);

			XElement inputs = server.Send("GetInputs");
			AssertOK(inputs, "GetInputs");
			Assert.Equal("Inactive", (string)inputs.Element("EStop"));
			// RPM and Count are only checked for presence, not value.
			Assert.Contains((string)inputs.Element("RPMMode"), new[] { "VFD", "Manual" });
			Assert.NotNull(inputs.Element("RPM"));
			Assert.NotNull(inputs.Element("Count"));
		}

		[Fact]
		public void ResetAndFirmwareLoadPutTheControllerBackToItsResetState()
		{
			foreach (string command in new[] { "ResetController", "LoadControllerFirmware" })
			{
				// 55 percent is set first so a return to 0 proves each command really reset the
				// controller.
				AssertOK(server.Send("SetVFDOutputs", ("VFDOutputPercent", 55)), "SetVFDOutputs");
				AssertOK(server.Send(command), command);
				Assert.Equal(0, (int)server.Send("GetVFDOutputs").Element("VFDOutputPercent"));
				// The measurement mode reads back empty after either command.
				Assert.Equal("", (string)server.Send("GetDAQConfig").Element("MeasurementMode"));
			}
		}

		[Fact]
		public void EnvelopeErrorsAreAnsweredWithTheirNumbers()
		{
			// Each envelope fault has its own number: not XML 1, wrong root 2, Ver other than 1
			// gives 3, a Response direction 4, an unknown Type 5.
			AssertError(server.SendRaw("this is not xml"), 1);
			AssertError(server.SendRaw("<Other Ver=\"1\" Type=\"PingController\" Direction=\"Request\"/>"), 2);
			AssertError(server.SendRaw("<APIMsg Ver=\"2\" Type=\"PingController\" Direction=\"Request\"/>"), 3);
			// The error reply to a misdirected message still echoes its Type.
			XElement reply = server.SendRaw("<APIMsg Ver=\"1\" Type=\"PingController\" Direction=\"Response\"/>");
			AssertError(reply, 4);
			Assert.Equal("PingController", (string)reply.Attribute("Type"));
			AssertError(server.Send("MakeCoffee"), 5);
		}

		[Fact]
		public void ShutdownIsAnsweredAndEndsTheServer()
		{
			AssertOK(server.Send("ShutdownDAQSubsystem"), "ShutdownDAQSubsystem");
			// WaitForExit returns false if the process is still running after 10000 ms.
			Assert.True(server.Process.WaitForExit(10000));
		}
	}
}
