using System.Runtime.CompilerServices;

namespace Utils.StackTrace
{
	/// <summary>
	/// Implements IStackTraceDetail; the constructor takes no arguments and is never inlined.
	/// </summary>
	public class StackTraceDetail : IStackTraceDetail
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public StackTraceDetail ()
		{
		}
	}
}
