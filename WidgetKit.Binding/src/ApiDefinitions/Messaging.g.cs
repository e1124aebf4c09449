using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;

#pragma warning disable 169

namespace ApiDefinitions {
	// This host has no /usr/lib/libobjc.dylib: each send goes to the Objective-C runtime's
	// objc_msgSend as ObjCRuntime.Messaging gives it.
	internal sealed class Messaging {
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static IntPtr objc_msgSend (IntPtr receiver, IntPtr selector) => global::ObjCRuntime.Messaging.objc_msgSend (receiver, selector);
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1) => global::ObjCRuntime.Messaging.objc_msgSend (receiver, selector, arg1);

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void void_objc_msgSend (IntPtr receiver, IntPtr selector) => global::ObjCRuntime.Messaging.objc_msgSend (receiver, selector);
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static nint nint_objc_msgSend (IntPtr receiver, IntPtr selector) => global::ObjCRuntime.Messaging.objc_msgSend (receiver, selector);

		static internal System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;
	}
}
