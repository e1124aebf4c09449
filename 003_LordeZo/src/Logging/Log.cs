using System;
using System.Diagnostics;
using LordeZo;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LordeZo.Logging
{
	/// <summary>
	/// Static logger; the caller name, file and line are filled in by the compiler at each call.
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
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void I(object obj,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void W(object obj,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void M(
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void M(List<string> methodParams,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void E(Exception ex,
			[CallerMemberName]string caller = "",
			[CallerFilePath]string filePath = "",
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void End(LogLine startingLine,
			[CallerLineNumber]int lineNumber = 0
		)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static void Enqueue(LogLine logLine)
		{
		}
		#endregion
	}
}
