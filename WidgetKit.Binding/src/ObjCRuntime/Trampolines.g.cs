using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;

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

		internal sealed class NIDActionArity1V0 : TrampolineBlockBase {
			public unsafe NIDActionArity1V0 (BlockLiteral *block) : base (block)
			{
			}

			[MethodImpl (MethodImplOptions.NoInlining)]
			unsafe void Invoke (NSArray<global::Binding.WidgetInfoProxy> obj)
			{
				var block = (BlockLiteral *) BlockPointer;
				((global::System.Action<NSArray<global::Binding.WidgetInfoProxy>>) block->Target) (obj);
			}
		}
	}
}
