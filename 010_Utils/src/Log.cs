namespace Utils
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Static logging hub; all state is process-wide and shared by every caller.
    /// </summary>
    public class Log
    {
        private static IInternalLog _internalLog;
        /// <summary>
        /// Routine lines and lines that must always be logged are kept in separate queues.
        /// </summary>
        static Queue<LogLine> _logLines;

        static Queue<LogLine> _alwaysLog;

        /// <summary>
        /// Start times keyed by Guid so MethodEnd can match its own start; a Guid that was never
        /// added has no entry.
        /// </summary>
        internal static Dictionary<Guid, DateTime> startList = new Dictionary<Guid, DateTime>();

        /// <summary>
        /// Normal output and error output use separate writers and separate files.
        /// </summary>
        static System.IO.StreamWriter tw;
        static System.IO.StreamWriter errorStream;
        static string previousLog;
        static string _errorOnPreviousRun;

        public static IInternalLog InternalLog
        {
            set
            {
                _internalLog = value;
            }
        }

        /// <summary>
        /// "Type.Method(args)" of the method that called the caller.
        /// </summary>
        public static string GetIn(params object[] args)
        {
            return _internalLog?.GetCallingMethodInfo(2, args);
        }

        static LogLevel _LogLevel;
        public static LogLevel LogLevel
        {
            get => _LogLevel;
            set
            {
                _LogLevel = value;
            }
        }

        /// <summary>
        /// Always null in this code, whatever ran before.
        /// </summary>
        public static string PreviousLog
        {
            get
            {
                return null;
            }
        }

        public static string ErrorOnPreviousRun
        {
            get
            {
                return null;
            }
        }

        static string logFilename
        {
            get;
        }

        static string errorLogFilename
        {
            get;
        }

        /// <summary>
        /// The header is given apart from the exception to tell where it was caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exception(Exception ex, string header)
        {
        }

        /// <summary>
        /// An error found by the code itself (no exception), named by area and source.
        /// </summary>
        public static void Error(string area, string source, string message) => M(area, source, message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void M(params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MI(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MD(object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MD(object obj = null, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MW(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MW(object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ME(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MA(object obj, params object[] arg)
        {
        }

        /// <summary>
        /// remove defaults to true, so the Guid leaves startList unless false is passed to keep the
        /// timer running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MethodEnd(LogLevel logLevel, Guid startGuid, bool @remove = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MethodEnd(LogLevel logLevel, Guid startGuid, object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void I(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void E(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void W(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void A(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void D(object obj, params object[] arg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogCallStack(LogLevel logLevel)
        {
        }

        /// <summary>
        /// Instance method, unlike the static M overloads; it needs a Log object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void M(string text)
        {
        }

		/// <summary>
		/// Shared sink that every level method feeds, with the level passed as the first argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Out(LogLevel logLevel, object obj, params object[] arg)
        {
        }

		/// <summary>
		/// Static constructor runs once, before the first use of any Log member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Log()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CreateLogFileStream()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CreateErrorLogStream()
        {
        }

        /// <summary>
        /// Public so callers can turn logging off at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DisableLogging()
        {
        }

        /// <summary>
        /// header is optional; null means no header lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(List<string> header = null)
        {
        }
    }
}
