/*
 * Adapts the static Log class to ILogWrapper, so callers can take logging as an injected
 * dependency. Each level method passes its object and format arguments to the matching Log call. D
 * and DM both go to Log.MD; the only difference is that DM's object may be left out. LogCallStack
 * joins the frames from the injected stack tracer one per line and writes them at the given level.
 */
using Utils.Logging;
using System.Runtime.CompilerServices;
using Utils.StackTrace;

namespace Utils.Logging
{
    public class LogWrapper : ILogWrapper
	{
		IStackTraceDetail _stackTrace;

		[MethodImpl (MethodImplOptions.NoInlining)]
        public LogWrapper (IStackTraceDetail stackTrace)
		{
			_stackTrace = stackTrace;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void I (object obj, params object [] arg)
        {
			Log.MI(obj, arg);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void D (object obj, params object [] arg)
        {
			Log.MD(obj, arg);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void DM (object obj = null, params object [] arg)
		{
			Log.MD(obj, arg);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
        public void E (object obj, params object [] arg)
        {
			Log.ME(obj, arg);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
        public void W(object obj, params object [] arg)
        {
			Log.MW(obj, arg);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void A (object obj, params object [] arg)
        {
			Log.MA(obj, arg);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void LogCallStack (LogLevel logLevel)
		{
			// A skip of 1 drops LogCallStack's own frame, so the written trace starts at whoever
			// called it.
			Log.Out (logLevel, string.Join (System.Environment.NewLine, _stackTrace.GetStackTrace (1)));
		}
	}
}
