using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ObjCRuntime
{
	static partial class Trampolines {
		static internal class SDActionArity1V0 {
			
			[MethodImpl (MethodImplOptions.NoInlining)]
			
#if XAMCORE_2_0
			[MonoPInvokeCallback (typeof (DActionArity1V0))]
#endif
			static void Invoke(IntPtr block, IntPtr obj)
			{
			}
			static internal readonly DActionArity1V0 Handler = Invoke;
		}
		
#if XAMCORE_2_0
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
#endif
		internal unsafe delegate void DActionArity1V0 (IntPtr block, IntPtr obj);
	}
}
