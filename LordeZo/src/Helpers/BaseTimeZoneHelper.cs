/*
 * Declares an instantiable time-zone helper base class with a public parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace LordeZo.Helpers
{
	public class BaseTimeZoneHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseTimeZoneHelper()
		{
		}
	}
}
