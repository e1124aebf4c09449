// Stands in for Xamarin.iOS' ObjCRuntime platform types (Selector, ArgumentSemantic, BlockLiteral,
// TrampolineBlockBase) and for the Objective-C runtime's objc_msgSend on a plain .NET host. There
// is no Objective-C runtime here: a selector is its name (its handle stands for the name), a block
// holds a handle to its managed delegate, and a message sent is recorded, as no native object is
// there to answer it.
using System;
using System.Collections.Generic;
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

		static readonly List<string> names = new List<string> ();

		// The same name always gives the same handle.
		public static IntPtr GetHandle (string name)
		{
			lock (names) {
				if (!names.Contains (name))
					names.Add (name);
				return (IntPtr) (names.IndexOf (name) + 1);
			}
		}

		internal static string FromHandle (IntPtr handle)
		{
			lock (names)
				return names [(int) handle - 1];
		}
	}

	/// <summary>
	/// libobjc's message send: the selector's name of each message is kept in Sent (for tests), in
	/// the order sent; nothing answers, so a send returns a null handle.
	/// </summary>
	public static class Messaging
	{
		public static List<string> Sent { get; } = new List<string> ();

		public static IntPtr objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1 = default)
		{
			lock (Sent)
				Sent.Add (Selector.FromHandle (selector));
			return IntPtr.Zero;
		}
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
