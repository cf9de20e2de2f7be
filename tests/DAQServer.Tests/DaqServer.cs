using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace DAQServer.Tests
{
	/// <summary>
	/// Starts the real DAQ server from its build output and talks to it over ZMQ, as the Balancer does.
	/// A file lock keeps test runs of several assemblies from starting two servers on the one port.
	/// </summary>
	public sealed class DaqServer : IDisposable
	{
		public const string Endpoint = "tcp://127.0.0.1:55555";
		private readonly FileStream gate;
		private ZMQ.Context context;
		private ZMQ.Socket socket;
		private readonly StringBuilder output = new StringBuilder();

		public Process Process { get; private set; }

		public DaqServer()
		{
			string lockPath = Path.Combine(Path.GetTempPath(), "daq-server-tests.lock");
			for (int tries = 0; gate == null; tries++)
			{
				try { gate = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
				catch (IOException) when (tries < 1200) { Thread.Sleep(250); }
			}
		}

		public static string ServerPath()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Balancer.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			string configuration = AppContext.BaseDirectory.Contains("/Release/") ? "Release" : "Debug";
			return Path.Combine(dir, "002_DAQConsoleServer", "bin", configuration, "net10.0", "DAQConsoleServer");
		}

		/// <summary>Sends a request text and returns the reply's root, starting the server when none runs.</summary>
		public XElement SendRaw(string request)
		{
			if (Process == null || Process.HasExited)
				Start();
			socket.Send(request, Encoding.ASCII);
			string reply = socket.Recv(Encoding.ASCII, 20000);
			Assert.True(reply != null, "no reply from the DAQ server; it printed:\n" + output);
			return XDocument.Parse(reply).Root;
		}

		/// <summary>Sends one command with its fields as child elements.</summary>
		public XElement Send(string type, params (string Name, object Value)[] fields)
		{
			XElement request = new XElement("APIMsg", new XAttribute("Ver", 1), new XAttribute("Type", type), new XAttribute("Direction", "Request"),
				fields.Select(f => new XElement(f.Name, f.Value)));
			return SendRaw(request.ToString());
		}

		private void Start()
		{
			CloseSocket();
			// The server refuses to run beside another of its name, so let one that is ending go first.
			for (int tries = 0; tries < 40 && Process.GetProcessesByName("DAQConsoleServer").Any(p => !p.HasExited); tries++)
				Thread.Sleep(250);
			ProcessStartInfo info = new ProcessStartInfo(ServerPath(), "-d A6 -s A2") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
			Process = Process.Start(info);
			Process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
			Process.ErrorDataReceived += delegate { };
			Process.BeginOutputReadLine();
			Process.BeginErrorReadLine();
			context = new ZMQ.Context(1);
			socket = context.Socket(ZMQ.SocketType.REQ);
			socket.Connect(Endpoint);
		}

		private void CloseSocket()
		{
			if (context != null)
				context.Dispose();
			context = null;
		}

		public void Dispose()
		{
			CloseSocket();
			if (Process != null && !Process.HasExited)
			{
				Process.Kill();
				Process.WaitForExit();
			}
			gate.Dispose();
		}
	}
}
