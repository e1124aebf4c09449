// Stands in for Xamarin.iOS' ObjCRuntime platform types (Selector, ArgumentSemantic, BlockLiteral,
// TrampolineBlockBase) on a plain .NET host. There is no Objective-C runtime here: a selector is
// its name, a block holds a handle to its managed delegate.
using System;
using System.Runtime.InteropServices;

namespace ObjCRuntime
{
	public enum ArgumentSemantic
	{
		Weak = 3,
	}

	public class Selector
	{
		public Selector (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	[StructLayout (LayoutKind.Sequential)]
	public struct BlockLiteral
	{
		IntPtr global_handle;

		// The managed delegate the block stands for.
		public object Target => global_handle == IntPtr.Zero ? null : GCHandle.FromIntPtr (global_handle).Target;
	}

	public abstract class TrampolineBlockBase
	{
		protected unsafe TrampolineBlockBase (BlockLiteral* block)
		{
			BlockPointer = (IntPtr) block;
		}

		protected IntPtr BlockPointer { get; }
	}
}
