// Stands in for Xamarin.Forms.Platform.iOS' Platform class, the renderer and cell registration
// attributes (with the platform's exports of the stock renderers the project does not replace) and
// the page-to-controller extension: renderers are created for a shown page and its children, using
// the renderer an [assembly: ExportRenderer] names, or a plain one.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UIKit;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Slider), typeof(SliderRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ListView), typeof(ListViewRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.TableView), typeof(TableViewRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.BoxView), typeof(BoxRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ScrollView), typeof(ScrollViewRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(NativeViewWrapper), typeof(NativeViewWrapperRenderer))]
[assembly: Xamarin.Forms.ExportCell(typeof(Xamarin.Forms.Cell), typeof(CellRenderer))]
[assembly: Xamarin.Forms.ExportCell(typeof(Xamarin.Forms.TextCell), typeof(TextCellRenderer))]
[assembly: Xamarin.Forms.ExportCell(typeof(Xamarin.Forms.ViewCell), typeof(ViewCellRenderer))]

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportCellAttribute : HandlerAttribute
	{
		public ExportCellAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	public class Platform
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers
			= new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

		public static IVisualElementRenderer GetRenderer(VisualElement element)
		{
			if (element != null && Renderers.TryGetValue(element, out var renderer))
				return renderer;
			return null;
		}

		// An element with a renderer takes part in layout, and a page sends its alerts and action
		// sheets.
		public static void SetRenderer(VisualElement element, IVisualElementRenderer value)
		{
			Renderers.Remove(element);
			if (value != null)
				Renderers.Add(element, value);
			element.IsPlatformEnabled = value != null;
		}

		// Moves a renderer from its old element to the new one: the renderer lookup, the
		// property-change handler and the effects follow the element.
		internal static void MoveRenderer(IVisualElementRenderer renderer, VisualElement oldElement, VisualElement element,
			PropertyChangedEventHandler propertyChanged, IEffectControlProvider effects)
		{
			if (oldElement != null)
			{
				oldElement.PropertyChanged -= propertyChanged;
				SetRenderer(oldElement, null);
			}
			if (element != null)
			{
				SetRenderer(element, renderer);
				element.PropertyChanged += propertyChanged;
				if (effects != null)
					((IElementController)element).EffectControlProvider = effects;
			}
		}

		internal static void RegisterEffect(Effect effect, UIView container, UIView control)
		{
			if (effect is PlatformEffect platformEffect)
			{
				platformEffect.SetContainer(container);
				platformEffect.SetControl(control);
			}
		}

		public static IVisualElementRenderer CreateRenderer(VisualElement element)
		{
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element);
			if (renderer == null)
			{
				if (element is NavigationPage)
					renderer = new NavigationRenderer();
				else if (element is Page)
					renderer = new PageRenderer();
				else
					renderer = new DefaultRenderer();
			}
			renderer.SetElement(element);
			return renderer;
		}

		// Gives every visual child of the element a renderer whose native view sits in the
		// element's native view, now and as children come and go while the parent renderer is
		// still the element's.
		internal static void AddChildRenderers(IVisualElementRenderer parent)
		{
			var element = parent.Element;
			foreach (var child in ((IElementController)element).LogicalChildren)
				AddChildRenderer(parent, child);
			element.ChildAdded += (s, e) =>
			{
				if (GetRenderer(element) == parent)
					AddChildRenderer(parent, e.Element);
			};
			element.ChildRemoved += (s, e) =>
			{
				if (GetRenderer(element) == parent && e.Element is VisualElement child && GetRenderer(child) is IVisualElementRenderer renderer)
				{
					renderer.NativeView?.RemoveFromSuperview();
					RemoveRenderers(child);
				}
			};
		}

		// A removed element and all in it lose their renderers, so they get new ones where they
		// are put next.
		static void RemoveRenderers(Element element)
		{
			if (element is VisualElement visual)
				SetRenderer(visual, null);
			foreach (var child in ((IElementController)element).LogicalChildren)
				RemoveRenderers(child);
		}

		static void AddChildRenderer(IVisualElementRenderer parent, Element child)
		{
			if (!(child is VisualElement visual) || GetRenderer(visual) != null)
				return;
			var renderer = CreateRenderer(visual);
			parent.NativeView.AddSubview(renderer.NativeView);
		}
	}

	public static class PageExtensions
	{
		public static UIViewController CreateViewController(this Page page)
		{
			var renderer = Platform.GetRenderer(page) ?? Platform.CreateRenderer(page);
			return renderer.ViewController;
		}
	}

	class DefaultRenderer : VisualElementRenderer<VisualElement>
	{
	}
}
