// Placeholders for Foundation / CoreGraphics / UIKit types the service stand-ins need until their
// owners' versions are merged. Deleted at merge time.
using System;
using System.Collections.Generic;

namespace Foundation
{
	public static class MainLoop
	{
		static readonly Queue<Action> q = new Queue<Action> ();
		public static void Post (Action a) { lock (q) q.Enqueue (a); }
		public static void RunUntilIdle () { while (true) { Action a; lock (q) { if (q.Count == 0) return; a = q.Dequeue (); } a (); } }
	}
	public class NSObject : IDisposable
	{
		public void Dispose () { }
		public virtual void SetValueForKey (NSObject value, NSString key) { }
	}
	public class NSString : NSObject
	{
		readonly string s;
		public NSString (string s) { this.s = s; }
		public override string ToString () => s;
		public static implicit operator string (NSString n) => n?.s;
	}
	public class NSDate : NSObject
	{
		public DateTime Value;
		public static explicit operator NSDate (DateTime d) => new NSDate { Value = d.ToUniversalTime () };
		public static explicit operator DateTime (NSDate d) => d.Value;
	}
	public class NSDateComponents : NSObject
	{
		public static readonly nint Undefined = nint.MaxValue;
		public nint Year { get; set; } = Undefined;
		public nint Month { get; set; } = Undefined;
		public nint Day { get; set; } = Undefined;
		public nint Hour { get; set; } = Undefined;
		public nint Minute { get; set; } = Undefined;
		public nint Second { get; set; } = Undefined;
	}
	public class NSError : NSObject { public NSError (NSString domain, nint code, NSDictionary userInfo) { } }
	public class NSUrl : NSObject { public NSUrl (string s) { AbsoluteString = s; } public string AbsoluteString { get; } }
	public class NSTimeZone : NSObject { }
	public class NSNumber : NSObject { }
	public class NSData : NSObject { }
	public class NSPredicate : NSObject { }
	public class NSDictionary : NSObject { }
	public class NSNotificationCenter : NSObject
	{
		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();
		public void PostNotificationName (string name, NSObject obj) { }
	}
}

namespace CoreGraphics
{
	public class CGColor
	{
		public CGColor (float r, float g, float b, float a) { }
	}
}

namespace UIKit
{
	public class UIViewController : Foundation.NSObject
	{
		public virtual void PresentViewController (UIViewController c, bool animated, Action completion) { }
		public virtual void DismissViewController (bool animated, Action completion) { }
	}
	public class UINavigationController : UIViewController { }
}
