// Placeholders for UIKit types the Foundation stand-ins name (owned by stubs-uikit).
using System;
using Foundation;

namespace UIKit
{
	public class UIFont : NSObject
	{
		public nfloat PointSize { get; set; }
		public nfloat LineHeight { get; set; }
	}
	public class UIColor : NSObject { }
	public class UIStringAttributes
	{
		public NSMutableDictionary Dictionary { get; } = new NSMutableDictionary ();
	}
	public class NSStringDrawingContext : NSObject { }
}
