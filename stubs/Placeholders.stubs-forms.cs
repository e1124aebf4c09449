// Placeholders of helper stubs-forms for types owned by stubs-foundation and stubs-uikit; deleted at merge.
using System;
using System.Collections.Generic;
using CoreGraphics;

namespace System
{
	public struct nfloat
	{
		readonly double _v;
		public nfloat(double v) { _v = v; }
		public static implicit operator double(nfloat v) => v._v;
		public static implicit operator nfloat(double v) => new nfloat(v);
	}
}

namespace Foundation
{
	public static class MainLoop
	{
		static readonly Queue<Action> Queue = new Queue<Action>();
		public static void Post(Action a) { lock (Queue) Queue.Enqueue(a); }
		public static void RunUntilIdle()
		{
			while (true)
			{
				Action a;
				lock (Queue) { if (Queue.Count == 0) return; a = Queue.Dequeue(); }
				a();
			}
		}
	}
	public class NSObject : IDisposable
	{
		public void Dispose() { }
	}
}

namespace CoreGraphics
{
	public struct CGSize
	{
		public CGSize(double w, double h) { Width = w; Height = h; }
		public nfloat Width, Height;
	}
	public struct CGRect
	{
		public CGRect(double x, double y, double w, double h) { X = x; Y = y; Width = w; Height = h; }
		public nfloat X, Y, Width, Height;
	}
	public class CGColor
	{
		public nfloat[] Components { get; set; }
	}
}

namespace UIKit
{
	public class UIScreen
	{
		public static UIScreen MainScreen { get; } = new UIScreen();
		public CGRect Bounds { get; } = new CGRect(0, 0, 375, 667);
		public nfloat Scale { get; } = 2;
	}
	public class UIView : Foundation.NSObject
	{
		public CGRect Frame { get; set; }
		public List<UIView> Subviews = new List<UIView>();
		public UIView Superview;
		public void AddSubview(UIView v) { Subviews.Add(v); v.Superview = this; }
		public void RemoveFromSuperview() { Superview?.Subviews.Remove(this); Superview = null; }
	}
	public class UIViewController : Foundation.NSObject
	{
		public UIView View { get; set; } = new UIView();
	}
	public class UINavigationController : UIViewController
	{
		public List<UIViewController> ViewControllers = new List<UIViewController>();
		public void PushViewController(UIViewController vc, bool animated) => ViewControllers.Add(vc);
		public UIViewController PopViewController(bool animated) { var v = ViewControllers[ViewControllers.Count - 1]; ViewControllers.Remove(v); return v; }
		public UIViewController[] PopToRootViewController(bool animated) { ViewControllers.RemoveRange(1, ViewControllers.Count - 1); return null; }
	}
	public class UIScrollView : UIView { }
	public class UIWindow : UIView
	{
		public UIWindow(CGRect frame) { Frame = frame; }
		public UIViewController RootViewController { get; set; }
		public void MakeKeyAndVisible() { }
	}
	public class UIApplicationDelegate : Foundation.NSObject
	{
		public virtual UIWindow Window { get; set; }
	}
	public class UIColor : Foundation.NSObject
	{
		public UIColor(nfloat r, nfloat g, nfloat b, nfloat a) { CGColor = new CGColor { Components = new[] { r, g, b, a } }; }
		public CGColor CGColor { get; }
	}
	public class UILabel : UIView { public string Text { get; set; } }
	public class UITextField : UIView { public string Text { get; set; } }
	public class UITextView : UIView { public string Text { get; set; } }
	public class UIImageView : UIView { }
	public class UIButton : UIView { }
	public class UISwitch : UIView { }
	public class UISlider : UIView { }
	public class UITableView : UIView { }
	public class UITableViewCell : UIView
	{
		public UILabel TextLabel { get; } = new UILabel();
		public UILabel DetailTextLabel { get; } = new UILabel();
		public UIView ContentView { get; } = new UIView();
	}
}

namespace UIKit
{
	public class UIImage : Foundation.NSObject
	{
		public static UIImage FromFile(string path) => new UIImage();
	}
}
