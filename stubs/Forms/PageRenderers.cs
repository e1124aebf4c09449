// Stands in for Xamarin.Forms.Platform.iOS' PageRenderer, NavigationRenderer and ScrollViewRenderer:
// renderers that are a native controller or scroll view rather than a plain view. A page about to
// appear is laid out in its controller's view and told it appears, as the screen update would;
// one covered or popped is told it disappears.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.iOS
{
	public class PageRenderer : UIViewController, IVisualElementRenderer, IEffectControlProvider
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => View;

		public UIViewController ViewController => this;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			Platform.MoveRenderer(this, oldElement, element, OnElementPropertyChanged, this);
			if (element != null)
				Platform.AddChildRenderers(this);
		}

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
			Element.Layout(new Rectangle(0, 0, View.Bounds.Width, View.Bounds.Height));
			((IPageController)Element).SendAppearing();
		}

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
			((IPageController)Element).SendDisappearing();
		}

		void IEffectControlProvider.RegisterEffect(Effect effect) => Platform.RegisterEffect(effect, View, View);
	}

	// Keeps a native navigation controller in step with the NavigationPage's stack.
	public class NavigationRenderer : UINavigationController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => View;

		public UIViewController ViewController => this;

		public void SetElement(VisualElement element)
		{
			Element = element;
			Platform.SetRenderer(element, this);
			var navigation = (INavigationPageController)element;
			foreach (var page in navigation.Pages)
				PushViewController(page.CreateViewController(), false);
			navigation.PushRequested += (s, e) => PushViewController(e.Page.CreateViewController(), e.Animated);
			navigation.PopRequested += (s, e) => PopViewController(e.Animated);
			navigation.PopToRootRequested += (s, e) => PopToRootViewController(e.Animated);
		}
	}

	public class ScrollViewRenderer : UIScrollView, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => this;

		public UIViewController ViewController => null;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			Platform.MoveRenderer(this, oldElement, element, null, null);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
			if (element != null)
				Platform.AddChildRenderers(this);
		}

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
		{
		}
	}
}
