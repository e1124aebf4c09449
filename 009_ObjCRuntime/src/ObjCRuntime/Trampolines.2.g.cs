using System;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;
#nullable enable
namespace ObjCRuntime {
	/// <summary>This class contains code-generated trampolines.</summary>
	internal static class Trampolines {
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
#nullable restore
