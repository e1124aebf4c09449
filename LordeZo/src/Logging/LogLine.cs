/*
 * Holds one log entry: when it was made, its order number and thread, the source file, line and
 * calling member, the level, the text and optional parameters. Values arrive through setters, and
 * Prefix and ToString assemble them into the printed line.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LordeZo.Logging
{
	public class LogLine
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DateTime _time;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _sequence;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _threadId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _file;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _lineNumber;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _caller;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _logLevel;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _text;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		List<string>  _params;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogLine()
		{
			// Stamped with the local time at construction; the Time setter can replace it.
			_time = DateTime.Now;
		}

		#region Properties
		public DateTime Time
		{
			get => _time;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _time = value; }
		}

		public int Sequence
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sequence = value; }
		}

		public int ThreadId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _threadId = value; }
		}

		public string File
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _file = value; }
		}

		public string Caller
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _caller = value; }
		}

		public int LineNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _lineNumber = value; }
		}

		/// <summary>
		/// The level is stored as a string, not as the LogLevel enum.
		/// </summary>
		public string LogLevel
		{
			get => _logLevel;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _logLevel = value; }
		}

		/// <summary>
		/// Virtual, so a subclass can override how the text is stored.
		/// </summary>
		public virtual string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _text = value; }
		}

		/// <summary>
		/// When null, ToString adds nothing after the text. Otherwise the items are joined with a
		/// comma and space inside parentheses, so ["a", "b"] appends " (a, b)".
		/// </summary>
		public List<string> Params
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _params = value; }
		}

		/// <summary>
		/// Get-only: made from the line's own order number, place and caller.
		/// </summary>
		public string Prefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => $"#{_sequence} {System.IO.Path.GetFileName (_file)}:{_lineNumber} {_caller}";
		}

		/// <summary>
		/// The line as the log shows it: prefix, text and the method parameters.
		/// </summary>
		public override string ToString () => $"{Prefix} {_text}" + (_params == null ? "" : $" ({string.Join (", ", _params)})");
		#endregion
	}
}
