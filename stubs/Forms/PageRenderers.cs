// Stands in for Xamarin.Forms.Platform.iOS' PageRenderer, NavigationRenderer and ScrollViewRenderer:
// renderers that are a native controller or scroll view rather than a plain view.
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

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public SizeRequest GetDesiredSize(double widthConstraint, double heightConstraint)
			=> new SizeRequest(new Size(View.Frame.Width, View.Frame.Height));

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
			{
				oldElement.PropertyChanged -= OnElementPropertyChanged;
				Platform.SetRenderer(oldElement, null);
			}
			Element = element;
			if (element != null)
			{
				Platform.SetRenderer(element, this);
				element.PropertyChanged += OnElementPropertyChanged;
				((IElementController)element).EffectControlProvider = this;
			}
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
			if (element != null)
				Platform.AddChildRenderers(this);
		}

		public void SetElementSize(Size size)
			=> Element.Layout(new Rectangle(Element.X, Element.Y, size.Width, size.Height));

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
			=> ElementChanged?.Invoke(this, e);

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		void IEffectControlProvider.RegisterEffect(Effect effect)
		{
			if (effect is PlatformEffect platformEffect)
			{
				platformEffect.SetContainer(View);
				platformEffect.SetControl(View);
			}
		}
	}

	// Keeps a native navigation controller in step with the NavigationPage's stack.
	public class NavigationRenderer : UINavigationController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => View;

		public UIViewController ViewController => this;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public SizeRequest GetDesiredSize(double widthConstraint, double heightConstraint)
			=> new SizeRequest(new Size(View.Frame.Width, View.Frame.Height));

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			Platform.SetRenderer(element, this);
			var navigation = (INavigationPageController)element;
			foreach (var page in navigation.Pages)
				PushViewController(page.CreateViewController(), false);
			navigation.PushRequested += (s, e) => PushViewController(e.Page.CreateViewController(), e.Animated);
			navigation.PopRequested += (s, e) => PopViewController(e.Animated);
			navigation.PopToRootRequested += (s, e) => PopToRootViewController(e.Animated);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
		}

		public void SetElementSize(Size size)
			=> Element.Layout(new Rectangle(Element.X, Element.Y, size.Width, size.Height));

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
			=> ElementChanged?.Invoke(this, e);
	}

	public class ScrollViewRenderer : UIScrollView, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => this;

		public UIViewController ViewController => null;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public SizeRequest GetDesiredSize(double widthConstraint, double heightConstraint)
			=> new SizeRequest(new Size(Frame.Width, Frame.Height));

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				Platform.SetRenderer(oldElement, null);
			Element = element;
			if (element != null)
				Platform.SetRenderer(element, this);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
			if (element != null)
				Platform.AddChildRenderers(this);
		}

		public void SetElementSize(Size size)
			=> Element.Layout(new Rectangle(Element.X, Element.Y, size.Width, size.Height));

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
			=> ElementChanged?.Invoke(this, e);
	}
}
