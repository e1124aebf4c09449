/*
 * Reports the current call stack as "Type.Method" strings, with its own frames removed so the
 * results start at the caller.
 */
using System.Runtime.CompilerServices;

namespace Utils.StackTrace
{
	public class StackTraceDetail : IStackTraceDetail
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public StackTraceDetail ()
		{
		}

		/// <summary>
		/// "Type.Method" of the caller's caller, skip frames further up.
		/// </summary>
		public string GetCallingMethod (int skip = 0)
		{
			// Skipping two frames drops this method and its direct caller, so a skip of 0 names
			// the caller's caller.
			var method = new System.Diagnostics.StackTrace (skip + 2).GetFrame (0)?.GetMethod ();
			return $"{method?.DeclaringType?.Name}.{method?.Name}";
		}

		public System.Collections.Generic.List<string> GetStackTrace (int skip, int count)
		{
			// Here skip+1 also hides this overload. For example, a call with skip 1 and count 2
			// from a method M returns M's caller and that caller's caller, or fewer when the stack
			// is shorter.
			var lines = GetStackTrace (skip + 1);
			return lines.GetRange (0, System.Math.Min (count, lines.Count));
		}

		public System.Collections.Generic.List<string> GetStackTrace (int skip = 0)
		{
			var lines = new System.Collections.Generic.List<string> ();
			foreach (var frame in new System.Diagnostics.StackTrace (skip + 1).GetFrames ())
				lines.Add ($"{frame.GetMethod ()?.DeclaringType?.Name}.{frame.GetMethod ()?.Name}");
			return lines;
		}
	}
}
