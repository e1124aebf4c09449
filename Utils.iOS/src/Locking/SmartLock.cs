using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Utils.Locking.Interfaces;
using Utils.Logging;
using Utils.StackTrace;
using Utils.Threading.Interfaces;

namespace Utils.Locking
{
	public class SmartLock : ISmartLock
	{
		private readonly object _lock;
		private readonly ConcurrentStack<List<string>> _stackTraces;
		private readonly IMonitor _monitor;
		private readonly IStackTraceDetail _stackTraceDetail;
		private readonly ILogWrapper _log;
		private const int WARN_TIMEOUT_MS = 2000;
		private readonly bool _logWaits = true;

		/// <summary>
		/// A lock with its own monitor, stack tracer and log; logWaits says whether waiting for the lock is logged.
		/// </summary>
		public SmartLock(bool logWaits) : this(new Utils.Threading.Monitor(), new StackTraceDetail(), new LogWrapper(new StackTraceDetail()))
		{
			_logWaits = logWaits;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public SmartLock(IMonitor monitor, IStackTraceDetail stackTraceDetail, ILogWrapper log)
		{
			_lock = new object ();
			_stackTraces = new ConcurrentStack<List<string>> ();
			_monitor = monitor;
			_stackTraceDetail = stackTraceDetail;
			_log = log;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void Lock (Action action)
		{
			if (!Monitor.TryEnter (_lock, WARN_TIMEOUT_MS)) {
				var message = string.Format ("{0}Waiting for lock in thread {1}", Environment.NewLine, Thread.CurrentThread.ManagedThreadId);
				if (_logWaits) _log.I (message);
				if (!Monitor.TryEnter (_lock, WARN_TIMEOUT_MS)) {
					foreach (var st in _stackTraces) {
						message = string.Format ("{0}Waiting stack trace:{0}{1} ", Environment.NewLine, string.Join (Environment.NewLine, st));
						if (_logWaits) _log.I (message);
					}
					Monitor.Enter (_lock);
				}
			}

			Enter ();
			try {
				action ();
			} finally {
				Exit ();
			}
		}

		public void WaitFor (Action action, int millisecondsTimeout, Action<Exception> failed)
		{
			if (!System.Threading.Monitor.TryEnter (_lock, millisecondsTimeout)) {
				failed (new TimeoutException (string.Format ("Lock not got within {0} ms", millisecondsTimeout)));
				return;
			}

			Enter ();
			try {
				action ();
			} catch (Exception ex) {
				failed (ex);
			} finally {
				Exit ();
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void Enter ()
		{
			var st = _stackTraceDetail.GetStackTrace (1, 2);
			_stackTraces.Push (st);

#if DEBUG
			_monitor.WriteStackTrace (st, Thread.CurrentThread.ManagedThreadId);
#endif
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void Exit ()
		{
			_stackTraces.TryPop (out _);
			_monitor.Exit (_lock);
		}
	}
}
