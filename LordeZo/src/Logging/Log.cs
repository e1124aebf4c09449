/*
 * Builds one LogLine per call, tagged with a level name and the caller's member, file and line,
 * and hands it to Utils.Log through Enqueue. The level methods differ only in the level name and
 * in whether they fill text or parameters. Enqueue numbers each line with a thread-safe counter
 * before handing it on, so lines from several threads keep a single order. End takes a line made
 * earlier and sends it again as a timing record.
 */
using System;
using System.Diagnostics;
using LordeZo;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LordeZo.Logging
{
	/// <summary>
	/// Static logger; the caller name, file and line are filled in by the compiler at each call.
	/// Its lines go to the app's one log, Utils.Log.
	/// </summary>
	public static class Log
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Log()
		{
		}


		/// <summary>
		/// Two stores: a List and a Queue of lines.
		/// </summary>
		static List<LogLine> _keepLogLines;
		static System.Collections.Generic.Queue<LogLine> _logLines;
		/// <summary>
		/// Gives each LogLine its Sequence number.
		/// </summary>
		static int _sequence;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static LogLevel _logLevel;

		#region Properties
		public static LogLevel LogLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _logLevel = value; }
		}
		#endregion


		#region Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void A(
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			// A names the ALWAYS level and carries no text; only the call site is recorded.
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.ALWAYS), Caller = caller, File = filePath, LineNumber = lineNumber });
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void I(object obj,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			// The interpolation turns a null obj into an empty text instead of throwing.
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.INFO), Text = $"{obj}", Caller = caller, File = filePath, LineNumber = lineNumber });
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void W(object obj,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.WARNING), Text = $"{obj}", Caller = caller, File = filePath, LineNumber = lineNumber });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void M(
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			// Without parameters, M logs at INFO with neither text nor parameters and marks only
			// the call site.
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.INFO), Caller = caller, File = filePath, LineNumber = lineNumber });
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void M(List<string> methodParams,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.INFO), Params = methodParams, Caller = caller, File = filePath, LineNumber = lineNumber });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void E(Exception ex,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
			// Interpolating the exception uses its ToString, so the type, message and stack trace
			// all go into the text.
			Enqueue (new LogLine { LogLevel = nameof (global::Utils.LogLevel.ERROR), Text = $"{ex}", Caller = caller, File = filePath, LineNumber = lineNumber });
		}
			
		/// <summary>
		/// Logs the starting line again at the end line, with the time since it was made.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void End(LogLine startingLine,
			[CallerLineNumber]int lineNumber = 0
		)
		{
			// The time comes from the LogLine constructor. A line made at 10.000 s and ended at
			// 10.2504 s reads "end 250ms", because the format rounds to whole milliseconds.
			startingLine.Text = $"end {(DateTime.Now - startingLine.Time).TotalMilliseconds:0}ms";
			// Only the line number moves to End's call site; the file and caller stay those of the
			// starting line.
			startingLine.LineNumber = lineNumber;
			Enqueue (startingLine);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static void Enqueue(LogLine logLine)
		{
			// Each number is unique across threads, and the first line gets 1. A line passed to
			// End is numbered again, higher than before.
			logLine.Sequence = System.Threading.Interlocked.Increment (ref _sequence);
			// The level travels as a name and is parsed back here. It must spell a member of
			// Utils.LogLevel exactly, or Enum.Parse throws; the nameof calls in the methods above
			// keep it so.
			global::Utils.Log.Out (Enum.Parse<global::Utils.LogLevel> (logLine.LogLevel), logLine);
		}
		#endregion
	}
}
