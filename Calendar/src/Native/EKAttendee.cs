/*
 * Wraps an EventKit participant: Name reads the held EKParticipant, and the UUID, FirstName,
 * LastName and Email setters write through key-value coding via SetStringForKey. The objc_msgSend
 * imports bind the Objective-C runtime's message function for direct calls.
 */
using System;
using System.Runtime.InteropServices;
using EventKit;
using Foundation;
using ObjCRuntime;

namespace Calendar.Native
{
	public class EKAttendee
	{
		private nint _classHandle;
		private nint _instanceHandle;
		
		private EKParticipant _native;

		public string Name { get => _native.Name; }
		
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		private extern static nint objc_msgSend (nint ptr, nint sel);
		
		
		// void objc_msgSend(id receiver,SEL selector, NSString * arg1)
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_str (nint receiver, nint selector, NSString arg1);
 
		public string UUID
		{
			set => SetStringForKey("UUID", value);
		}

		public string FirstName
		{
			set => SetStringForKey("FirstName", value);
		}

		public string LastName
		{
			set => SetStringForKey("LastName", value);
		}

		public string Email
		{
			set => SetStringForKey("Email", value);
		}

		public EKParticipant Native => _native;
        
		/// <summary>
		/// Both NSStrings are disposed after the call, and while no participant is held the
		/// null-conditional call writes nothing.
		/// </summary>
		private void SetStringForKey(string key, string value)
		{
			using (var k = new NSString(key))
			using (var v = new NSString(value))
			_native?.SetValueForKey(v, k);
		}
        
		public EKAttendee()
		{
		}

		private void Dispose()
		{
		}
	}
}
