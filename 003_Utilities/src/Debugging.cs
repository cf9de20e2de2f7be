/*
 * Imports Win32 IsDebuggerPresent, which reports an attached debugger for this process.
 */
using System.Runtime.InteropServices;

namespace Utilities
{
	public static class Debugging
	{
        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool IsDebuggerPresent();
	}
}
