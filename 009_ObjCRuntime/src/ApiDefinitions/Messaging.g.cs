using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;

#pragma warning disable 169

namespace ApiDefinitions {
	internal sealed class Messaging {
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static IntPtr objc_msgSend (IntPtr receiever, IntPtr selector);
		
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1);

		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend (IntPtr receiver, IntPtr selector);
		
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static nint nint_objc_msgSend (IntPtr receiver, IntPtr selector);

		static internal System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;
	}
}
