using System;
using System.Runtime.InteropServices;
using AddressBook;
using Foundation;
using UIKit;


namespace Utils
{
	// SAMPLE USAGE: MessagingSet.void_objc_msgSend_str(View.Handle, new Selector("setText").Handle, this.tbField.Text)
	public static class MessagingSet
	{
		// objc_msgSend binding to send messages to Cocoa objects
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		public static extern void void_objc_msgSend_int (IntPtr receiver, IntPtr selector, int arg1);

		// objc_msgSend binding to send messages to Cocoa objects
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		public static extern void void_objc_msgSend_str (IntPtr receiver, IntPtr selector, NSString arg1);
	}


	// SAMPLE USAGE:
	//      IntPtr touchHandler = MessagingGet.objc_msgSend(Window.Handle, new Selector("gestureRecognizers").Handle);
	//		NSArray gestureRecognizers = new NSArray(touchHandler);
	public static class MessagingGet
	{
		// objc_msgSend binding to send messages to Cocoa objects
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		static extern IntPtr objc_msgSend (IntPtr ptr, IntPtr sel);

		// objc_msgSend binding with one parameter to send messages to Cocoa objects
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		static extern IntPtr objc_msgSend (IntPtr ptr, IntPtr sel, IntPtr symbol);

		// objc_msgSend binding to send messages to Cocoa objects
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		static extern ABRecord objc_msgSend_IntPtr (IntPtr target, IntPtr selector, IntPtr addressBook);
	}
}
