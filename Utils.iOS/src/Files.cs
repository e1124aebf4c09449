/*
 * Static helper with one method that accepts a StreamWriter and does nothing with it.
 */
using System.Runtime.CompilerServices;
using System.IO;

namespace Utils
{
	public static class Files
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CloseStreamWriter(StreamWriter stream)
		{
		}
	}
}
