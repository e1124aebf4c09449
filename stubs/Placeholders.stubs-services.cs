// Placeholders for UIKit types the service stand-ins need until their owner's versions are
// merged. Deleted at merge time.
using System;

namespace UIKit
{
	public class UIViewController : Foundation.NSObject
	{
		public virtual void PresentViewController (UIViewController c, bool animated, Action completion) { }
		public virtual void DismissViewController (bool animated, Action completion) { }
	}
	public class UINavigationController : UIViewController { }
}
