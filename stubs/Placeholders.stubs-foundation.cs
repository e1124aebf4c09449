// Placeholders for UIKit types the Foundation stand-ins name (owned by stubs-uikit).
using Foundation;

namespace UIKit
{
	public class UIFont : NSObject { }
	public class UIColor : NSObject { }
	public class UIStringAttributes
	{
		public NSMutableDictionary Dictionary { get; } = new NSMutableDictionary ();
	}
}
