/*
 * Two enumerations list the revision labels for two kinds of board.
 */
namespace DAQConsoleServer
{
	public enum DAQBoardRevs
	{
		/// <summary>
		/// As the first member, A5 has the default underlying value 0.
		/// </summary>
		A5,
		A6
	}

	public enum SignalBoardsRev
	{
		A2
	}
}
