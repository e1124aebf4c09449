/*
 * Exposes two managed classes to the Objective-C runtime under registered names, with their
 * members exported as selectors. The widget-center class forwards its reload calls as Objective-C
 * messages to its own native handle. The widget-info class offers only write-only properties, and
 * each of their setters is exported as a selector.
 */
using System;
using System.Runtime.CompilerServices;
using ObjCRuntime;
using Foundation;
using Intents;

namespace Binding {
	/// <summary>Binding support for 'WidgetCenter'.</summary>
	[Foundation.RegisterAttribute ("WidgetCenterProxy", true)]
	public sealed class WidgetCenterProxy : Foundation.NSObject {
		[Foundation.ExportAttribute ("getCurrentConfigurationsWithCompletion:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void GetCurrentConfigurationsWithCompletion (Action<Foundation.NSArray<WidgetInfoProxy>> completion) {}

		[Foundation.ExportAttribute ("reloadAllTimeLines")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void ReloadAllTimeLines ()
		{
			// Messages this instance's own native handle, so the Objective-C runtime dispatches
			// the call rather than managed code handling it.
			global::ApiDefinitions.Messaging.void_objc_msgSend (this.Handle, Selector.GetHandle ("reloadAllTimeLines"));
		}

		[Foundation.ExportAttribute ("reloadTimeLinesOfKind:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void ReloadTimeLinesOfKind (string ofKind)
		{
			// The managed string is wrapped in an NSString so the message can carry a native
			// object handle as its argument.
			global::ApiDefinitions.Messaging.objc_msgSend (this.Handle, Selector.GetHandle ("reloadTimeLinesOfKind:"), new NSString (ofKind).Handle);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static WidgetCenterProxy () {}
	}

	/// <summary>Binding support for 'WidgetInfo'.</summary>
	[Foundation.RegisterAttribute ("WidgetInfoProxy", true)]
	public sealed class WidgetInfoProxy : Foundation.NSObject {
		public INIntent Configuration {
			// Weak semantics tells the runtime that this setter does not retain the intent passed
			// to it.
			[Foundation.ExportAttribute ("setConfiguration:", ArgumentSemantic.Weak)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {}
		}

		/// <summary>
		/// nint matches the native word size, so the value fits an NSInteger-sized selector
		/// argument.
		/// </summary>
		public nint Family {
			[Foundation.ExportAttribute ("setFamily:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {}
		}

		public string Kind {
			[Foundation.ExportAttribute ("setKind:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static WidgetInfoProxy () {}
	}
}
