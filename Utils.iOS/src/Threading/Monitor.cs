/*
 * Wraps System.Threading.Monitor behind IMonitor, so lock entry and exit can be swapped out, and
 * writes the stack trace of each lock site to the debug output.
 */
using System.Runtime.CompilerServices;
using Utils.StackTrace;
using Utils.Threading.Interfaces;

namespace Utils.Threading
{
	public class Monitor : IMonitor
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void Exit (object lockObject)
		{
			// Throws SynchronizationLockException when the calling thread does not hold the lock,
			// as the framework Monitor does.
			System.Threading.Monitor.Exit (lockObject);
		}

		/// <summary>
		/// Writes the stack trace of the thread taking a lock to the debug output.
		/// </summary>
		public void WriteStackTrace (System.Collections.Generic.List<string> stackTrace, int threadId)
		{
			System.Diagnostics.Debug.WriteLine ($"Thread {threadId} locks at:{System.Environment.NewLine}{string.Join (System.Environment.NewLine, stackTrace)}");
		}

		public bool TryEnter (object lockObject, int millisecondsToWait)
		{
			return System.Threading.Monitor.TryEnter (lockObject, millisecondsToWait);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public Monitor ()
		{
		}
	}
}
