// Stands in for Xamarin.iOS' ObjCRuntime platform types (Selector, ArgumentSemantic, BlockLiteral,
// TrampolineBlockBase, MonoPInvokeCallbackAttribute) on a plain .NET host. There is no Objective-C
// runtime here: a selector is its name, a block holds its managed delegate.
using System;
using System.Runtime.InteropServices;

namespace ObjCRuntime
{
	public enum ArgumentSemantic
	{
		None = -1,
		Assign = 0,
		Copy = 1,
		Retain = 2,
		Weak = 3,
		Strong = Retain,
		UnsafeUnretained = Assign,
	}

	public class Selector : IEquatable<Selector>
	{
		public Selector (string name)
		{
			Name = name;
		}

		public string Name { get; }

		public IntPtr Handle => (IntPtr) Name.GetHashCode ();

		public static IntPtr GetHandle (string name) => new Selector (name).Handle;

		public bool Equals (Selector other) => other != null && other.Name == Name;

		public override bool Equals (object obj) => Equals (obj as Selector);

		public override int GetHashCode () => Name.GetHashCode ();

		public override string ToString () => Name;
	}

	[StructLayout (LayoutKind.Sequential)]
	public struct BlockLiteral
	{
		IntPtr isa;
		int flags;
		int reserved;
		IntPtr invoke;
		IntPtr block_descriptor;
		IntPtr local_handle;
		IntPtr global_handle;

		// The managed delegate the block stands for.
		public object Target {
			get => global_handle == IntPtr.Zero ? null : GCHandle.FromIntPtr (global_handle).Target;
		}

		public void SetupBlock (Delegate trampoline, Delegate target)
		{
			global_handle = GCHandle.ToIntPtr (GCHandle.Alloc (target));
		}

		public void CleanupBlock ()
		{
			if (global_handle != IntPtr.Zero)
				GCHandle.FromIntPtr (global_handle).Free ();
			global_handle = IntPtr.Zero;
		}
	}

	public abstract class TrampolineBlockBase
	{
		protected unsafe TrampolineBlockBase (BlockLiteral* block)
		{
			BlockPointer = (IntPtr) block;
		}

		protected IntPtr BlockPointer { get; }
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute (Type t) { }
	}
}
