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
                CreateLogFileStream();
                CreateErrorLogStream();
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
        /// The log file of the run before this one, read when this run's log file was made.
        /// </summary>
        public static string PreviousLog
        {
            get
            {
                return previousLog;
            }
        }

        /// <summary>
        /// The error log of the run before this one; null when it logged no error.
        /// </summary>
        public static string ErrorOnPreviousRun
        {
            get
            {
                return _errorOnPreviousRun;
            }
        }

        static string logFilename
        {
            get => System.IO.Path.Combine(_internalLog.LogPath, "log.txt");
        }

        static string errorLogFilename
        {
            get => System.IO.Path.Combine(_internalLog.LogPath, "error.txt");
        }

        /// <summary>
        /// The header is given apart from the exception to tell where it was caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exception(Exception ex, string header)
        {
            Out(LogLevel.ERROR, header, ex);
            WriteLog();
            lock (_logLines)
            {
                errorStream?.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {header}{Environment.NewLine}{ex}");
                errorStream?.Flush();
            }
        }

        /// <summary>
        /// An error found by the code itself (no exception), named by area and source.
        /// </summary>
        public static void Error(string area, string source, string message) => M(area, source, message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void M(params object[] arg)
        {
            Method(LogLevel.INFO, null, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MI(object obj, params object[] arg)
        {
            Method(LogLevel.INFO, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MD(object obj)
        {
            Method(LogLevel.DEBUG, obj, new object[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MD(object obj = null, params object[] arg)
        {
            Method(LogLevel.DEBUG, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MW(object obj, params object[] arg)
        {
            Method(LogLevel.WARNING, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MW(object obj)
        {
            Method(LogLevel.WARNING, obj, new object[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ME(object obj, params object[] arg)
        {
            Method(LogLevel.ERROR, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MA(object obj, params object[] arg)
        {
            Method(LogLevel.ALWAYS, obj, arg);
        }

        /// <summary>
        /// The M* line: "Type.Method(args)" of the method that called the M* method, then the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Method(LogLevel logLevel, object obj, object[] arg)
        {
            Out(logLevel, $"{_internalLog?.GetCallingMethodInfo(2, arg)} {obj}");
        }

        /// <summary>
        /// remove defaults to true, so the Guid leaves startList unless false is passed to keep the
        /// timer running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MethodEnd(LogLevel logLevel, Guid startGuid, bool @remove = true)
        {
            if (startList.TryGetValue(startGuid, out var start))
                Out(logLevel, $"{_internalLog?.GetCallingMethodInfo(1)} {(DateTime.Now - start).TotalMilliseconds:0}ms");
            if (@remove)
                startList.Remove(startGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MethodEnd(LogLevel logLevel, Guid startGuid, object obj)
        {
            if (startList.TryGetValue(startGuid, out var start))
                Out(logLevel, $"{obj} {(DateTime.Now - start).TotalMilliseconds:0}ms");
            startList.Remove(startGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void I(object obj, params object[] arg)
        {
            Out(LogLevel.INFO, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void E(object obj, params object[] arg)
        {
            Out(LogLevel.ERROR, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void W(object obj, params object[] arg)
        {
            Out(LogLevel.WARNING, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void A(object obj, params object[] arg)
        {
            Out(LogLevel.ALWAYS, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void D(object obj, params object[] arg)
        {
            Out(LogLevel.DEBUG, obj, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogCallStack(LogLevel logLevel)
        {
            Out(logLevel, new System.Diagnostics.StackTrace(1));
        }

        /// <summary>
        /// Instance method, unlike the static M overloads; it needs a Log object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void M(string text)
        {
            Out(LogLevel.INFO, text);
        }

		/// <summary>
		/// Shared sink that every level method feeds, with the level passed as the first argument.
		/// Lines above LogLevel are dropped; the rest go to the console at once and are queued
		/// until more than InternalSettings.LogLineCache wait, then written to the log file. Lines
		/// from before the launch made the file wait for it; once logging is disabled none are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Out(LogLevel logLevel, object obj, params object[] arg)
        {
            if (logLevel > _LogLevel || (tw == null && _internalLog != null))
                return;
            var line = new LogLine { DateTime = DateTime.Now, LogLevel = logLevel, ThreadId = Environment.CurrentManagedThreadId,
                Line = arg.Length == 0 ? $"{obj}" : $"{obj} {string.Join(", ", arg)}" };
            _internalLog?.WriteLine(line.LineForConsole);
            lock (_logLines)
                (logLevel == LogLevel.ALWAYS ? _alwaysLog : _logLines).Enqueue(line);
            if (_logLines.Count + _alwaysLog.Count > InternalSettings.LogLineCache)
                WriteLog();
        }

		/// <summary>
		/// Static constructor runs once, before the first use of any Log member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Log()
		{
			_logLines = new Queue<LogLine>();
			_alwaysLog = new Queue<LogLine>();
			_LogLevel = LogLevel.INFO;
		}

        /// <summary>
        /// Each launch starts a new log file; the last one is kept as PreviousLog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CreateLogFileStream()
        {
            lock (_logLines)
            {
                if (tw != null)
                    _internalLog.CloseStreamWriter(tw);
                previousLog = _internalLog.FileExists(logFilename) ? _internalLog.FileReadAllText(logFilename) : null;
                tw = _internalLog.GetStreamWriter(logFilename, false);
            }
            WriteLog();
        }

        /// <summary>
        /// Each launch starts a new error log; the last one, if it holds an error, is kept as
        /// ErrorOnPreviousRun.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CreateErrorLogStream()
        {
            lock (_logLines)
            {
                if (errorStream != null)
                    _internalLog.CloseStreamWriter(errorStream);
                var text = _internalLog.FileExists(errorLogFilename) ? _internalLog.FileReadAllText(errorLogFilename) : "";
                _errorOnPreviousRun = text.Length > 0 ? text : null;
                errorStream = _internalLog.GetStreamWriter(errorLogFilename, false);
            }
        }

        /// <summary>
        /// Public so callers can turn logging off at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DisableLogging()
        {
            WriteLog();
            lock (_logLines)
            {
                if (tw != null)
                    _internalLog.CloseStreamWriter(tw);
                tw = null;
            }
        }

        /// <summary>
        /// header is optional; null means no header lines. Writes the queued lines to the log file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(List<string> header = null)
        {
            lock (_logLines)
            {
                if (tw == null)
                    return;
                header?.ForEach(tw.WriteLine);
                while (_alwaysLog.Count > 0)
                    tw.WriteLine(_alwaysLog.Dequeue());
                while (_logLines.Count > 0)
                    tw.WriteLine(_logLines.Dequeue());
                tw.Flush();
            }
        }
    }
}
