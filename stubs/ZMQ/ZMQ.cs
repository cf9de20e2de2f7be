/*
 * Stand-in for the clrzmq API (namespace ZMQ), which no package registry serves.
 * It holds only the members the project calls and hands each one on to NetMQ, so the
 * sockets are real ZeroMQ sockets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetMQ;
using NetMQ.Sockets;

namespace ZMQ
{
	/// <summary>
	/// The socket patterns the project uses.
	/// </summary>
	public enum SocketType
	{
		REQ,
		REP
	}

	/// <summary>
	/// Owns the sockets it creates and closes them when disposed. As a ZeroMQ context ends, the
	/// last one to be disposed waits for the sockets' pending messages (a reply sent just before
	/// a program ends) to go out.
	/// </summary>
	public class Context : IDisposable
	{
		private static int open;
		private readonly List<Socket> sockets = new List<Socket>();

		/// <summary>
		/// The I/O thread count is kept for the API's sake; NetMQ manages its own threads.
		/// </summary>
		public Context(int ioThreads)
		{
			System.Threading.Interlocked.Increment(ref open);
		}

		/// <summary>
		/// Creates a socket of the given pattern.
		/// </summary>
		public Socket Socket(SocketType type)
		{
			Socket socket = new Socket(type == SocketType.REP ? (NetMQSocket)new ResponseSocket() : new RequestSocket());
			sockets.Add(socket);
			return socket;
		}

		public void Dispose()
		{
			foreach (Socket socket in sockets)
				socket.Dispose();
			sockets.Clear();
			if (System.Threading.Interlocked.Decrement(ref open) == 0)
				NetMQConfig.Cleanup(true);
		}
	}

	/// <summary>
	/// One ZeroMQ socket; strings travel as single frames in the given encoding.
	/// </summary>
	public class Socket : IDisposable
	{
		private readonly NetMQSocket socket;

		internal Socket(NetMQSocket socket)
		{
			this.socket = socket;
			// Pending messages get a second to reach their peer once the socket is closed.
			socket.Options.Linger = TimeSpan.FromSeconds(1);
		}

		public void Bind(string endpoint)
		{
			socket.Bind(endpoint);
		}

		public void Connect(string endpoint)
		{
			socket.Connect(endpoint);
		}

		/// <summary>
		/// Blocks until one frame arrives and decodes it.
		/// </summary>
		public string Recv(Encoding encoding)
		{
			return socket.ReceiveFrameString(encoding);
		}

		/// <summary>
		/// Waits at most timeout milliseconds for one frame; null when none came.
		/// </summary>
		public string Recv(Encoding encoding, int timeout)
		{
			string message;
			return socket.TryReceiveFrameString(TimeSpan.FromMilliseconds(timeout), encoding, out message) ? message : null;
		}

		public void Send(string message, Encoding encoding)
		{
			socket.SendFrame(encoding.GetBytes(message));
		}

		public void Dispose()
		{
			socket.Dispose();
		}
	}
}
