// Stands in for the renderer base classes of Xamarin.Forms.Platform.iOS: a renderer is a native view
// (or controller) that holds its Forms element, hears the element's property changes, and hosts the
// element's effects. A table renderer puts in its cells through their exported cell renderers.
// A renderer takes the place and size Forms lays its element out at, and lays its views out then.
using System;
using System.ComponentModel;
using CoreGraphics;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }
		UIView NativeView { get; }
		UIViewController ViewController { get; }
		void SetElement(VisualElement element);
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement NewElement { get; private set; }

		public TElement OldElement { get; private set; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement)
		{
		}
	}

	public static class VisualElementRenderer
	{
		// Tag of the native views that belong to a renderer.
		public const int ElementTag = 0x63D;
	}

	public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
	{
		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public UIView NativeView => this;

		public virtual UIViewController ViewController => null;

		public void SetElement(TElement element)
		{
			var oldElement = Element;
			Element = element;
			Platform.MoveRenderer(this, oldElement, element, OnElementPropertyChanged, null);
			if (oldElement != null)
				oldElement.BatchCommitted -= FollowBounds;
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
			if (element != null)
			{
				element.BatchCommitted += FollowBounds;
				if (element.Width >= 0)
					FollowBounds(element, null);
				// Effects attach once OnElementChanged has made the native control.
				((IElementController)element).EffectControlProvider = this;
				Platform.AddChildRenderers(this);
			}
		}

		void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

		void FollowBounds(object sender, Xamarin.Forms.Internals.EventArg<VisualElement> e)
		{
			Frame = new CGRect(Element.X, Element.Y, Element.Width, Element.Height);
			LayoutIfNeeded();
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
		{
		}

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		void IEffectControlProvider.RegisterEffect(Effect effect)
			=> Platform.RegisterEffect(effect, this, this is IControlHolder holder ? holder.NativeControl : this);
	}

	interface IControlHolder
	{
		UIView NativeControl { get; }
	}

	public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>, IControlHolder where TView : View where TNativeView : UIView
	{
		public TNativeView Control { get; private set; }

		UIView IControlHolder.NativeControl => Control;

		// The native control a stock renderer shows; none for a renderer that sets its own.
		protected virtual TNativeView CreateNativeControl() => null;

		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			// Here the base makes the control from CreateNativeControl when none is set; in
			// Xamarin.Forms the stock renderers do this in their own OnElementChanged.
			if (e.NewElement != null && Control == null && CreateNativeControl() is TNativeView control)
				SetNativeControl(control);
			base.OnElementChanged(e);
		}

		protected void SetNativeControl(TNativeView uiview)
		{
			Control?.RemoveFromSuperview();
			Control = uiview;
			AddSubview(uiview);
		}

		public override void LayoutSubviews()
		{
			if (Control != null)
				Control.Frame = Bounds;
		}
	}

	// Shows the native view a NativeViewWrapper stands for.
	public class NativeViewWrapperRenderer : ViewRenderer<NativeViewWrapper, UIView>
	{
		protected override UIView CreateNativeControl() => Element.NativeView;
	}

	public abstract class PlatformEffect : PlatformEffect<UIView, UIView>
	{
	}

	/// <summary>
	/// Only the text reaches the label here; the Xamarin.Forms renderer also applies font, colour
	/// and alignment.
	/// </summary>
	public class LabelRenderer : ViewRenderer<Label, UILabel>
	{
		protected override UILabel CreateNativeControl() => new UILabel();

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Label.TextProperty.PropertyName)
				Control.Text = Element.Text;
			base.OnElementPropertyChanged(sender, e);
		}
	}

	public class EntryRenderer : ViewRenderer<Entry, UITextField>
	{
		protected override UITextField CreateNativeControl() => new UITextField();

		protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Entry.TextProperty.PropertyName)
				Control.Text = Element.Text;
			base.OnElementPropertyChanged(sender, e);
		}
	}

	public class EditorRenderer : ViewRenderer<Editor, UITextView>
	{
		protected override UITextView CreateNativeControl() => new UITextView();

		protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Editor.TextProperty.PropertyName)
				Control.Text = Element.Text;
			base.OnElementPropertyChanged(sender, e);
		}
	}

	/// <summary>
	/// No image source is loaded, so the image view stays empty, unlike Xamarin.Forms.
	/// </summary>
	public class ImageRenderer : ViewRenderer<Image, UIImageView>
	{
		protected override UIImageView CreateNativeControl() => new UIImageView();
	}

	/// <summary>
	/// The button gets no title here; Xamarin.Forms sets it from the element's Text.
	/// </summary>
	public class ButtonRenderer : ViewRenderer<Button, UIButton>
	{
		protected override UIButton CreateNativeControl() => new UIButton();
	}

	public class SliderRenderer : ViewRenderer<Slider, UISlider>
	{
		protected override UISlider CreateNativeControl() => new UISlider();
	}

	public class PickerRenderer : ViewRenderer<Picker, UITextField>
	{
		protected override UITextField CreateNativeControl() => new UITextField();
	}

	public class DatePickerRenderer : ViewRenderer<DatePicker, UITextField>
	{
		protected override UITextField CreateNativeControl() => new UITextField();

		protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control.Text = e.NewElement.Date.ToString(e.NewElement.Format);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == DatePicker.DateProperty.PropertyName || e.PropertyName == DatePicker.FormatProperty.PropertyName)
				Control.Text = Element.Date.ToString(Element.Format);
			base.OnElementPropertyChanged(sender, e);
		}
	}

	/// <summary>
	/// No rows are made from the items source, unlike Xamarin.Forms.
	/// </summary>
	public class ListViewRenderer : ViewRenderer<ListView, UITableView>
	{
		protected override UITableView CreateNativeControl() => new UITableView();
	}

	// Puts each cell of the table's sections in as a row: the native cell that the renderer
	// exported for the cell's type makes.
	public class TableViewRenderer : ViewRenderer<TableView, UITableView>
	{
		protected override UITableView CreateNativeControl() => new UITableView();

		protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
		{
			base.OnElementChanged(e);
			// Cells go in as subviews of the table, where Xamarin.Forms serves them as rows
			// through a table source.
			if (e.NewElement != null)
				foreach (var section in e.NewElement.Root)
					foreach (var cell in section)
						Control.AddSubview(Xamarin.Forms.Internals.Registrar.Registered.GetHandlerForObject<CellRenderer>(cell).GetCell(cell, null, Control));
		}
	}

	/// <summary>
	/// Nothing is drawn here; Xamarin.Forms fills the box with its colour.
	/// </summary>
	public class BoxRenderer : VisualElementRenderer<BoxView>
	{
	}

	public class FrameRenderer : VisualElementRenderer<Frame>
	{
	}
}
