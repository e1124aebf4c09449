using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using LordeZo.ViewModels;
using Xamarin.Forms;

namespace LordeZo.XF.Accessors
{
	/// <summary>
	/// Fluent setters for pages written in the fluent style: each sets one thing on the element
	/// and returns the element, so a page is one expression. The view model they read is the
	/// element's binding context.
	/// </summary>
	public static class ViewAccessors
	{
		public static void SetContent(this ContentPage page, View content) => page.Content = content;

		public static T Orientation<T>(this T view, StackOrientation value) where T : StackLayout { view.Orientation = value; return view; }
		public static T Spacing<T>(this T view, double value) where T : StackLayout { view.Spacing = value; return view; }

		public static T VerticalOptions<T>(this T view, LayoutOptions value) where T : View { view.VerticalOptions = value; return view; }
		public static T HorizontalOptions<T>(this T view, LayoutOptions value) where T : View { view.HorizontalOptions = value; return view; }
		public static T Margin<T>(this T view, double value) where T : View { view.Margin = value; return view; }
		public static T Margin<T>(this T view, double horizontal, double vertical) where T : View { view.Margin = new Thickness(horizontal, vertical); return view; }
		public static T Height<T>(this T view, double value) where T : View { view.HeightRequest = value; return view; }
		public static T Size<T>(this T view, double value) where T : View { view.WidthRequest = value; view.HeightRequest = value; return view; }
		public static T BackgroundColor<T>(this T view, Color value) where T : View { view.BackgroundColor = value; return view; }
		public static T Opacity<T>(this T view, double value) where T : View { view.Opacity = value; return view; }

		/// <summary>
		/// A non-zero value lets the element grow in that direction to take the spare room.
		/// </summary>
		public static T Expand<T>(this T view, int horizontal, int vertical) where T : View
		{
			view.HorizontalOptions = horizontal != 0 ? LayoutOptions.FillAndExpand : LayoutOptions.Fill;
			view.VerticalOptions = vertical != 0 ? LayoutOptions.FillAndExpand : LayoutOptions.Fill;
			return view;
		}

		public static T FontAttributes<T>(this T view, FontAttributes value) where T : Label { view.FontAttributes = value; return view; }
		public static T FontSize<T>(this T view, double value) where T : Label { view.FontSize = value; return view; }
		public static T VerticalTextAlignment<T>(this T view, TextAlignment value) where T : Label { view.VerticalTextAlignment = value; return view; }
		public static T HorizontalTextAlignment<T>(this T view, TextAlignment value) where T : Label { view.HorizontalTextAlignment = value; return view; }
		public static T Text<T>(this T view, string value) where T : Label { view.Text = value; return view; }

		public static T TintColor<T>(this T view, Color value) where T : Slider { view.MinimumTrackColor = value; view.ThumbColor = value; return view; }
		public static T Maximum<T>(this T view, double value) where T : Slider { view.Maximum = value; return view; }
		public static T Minimum<T>(this T view, double value) where T : Slider { view.Minimum = value; return view; }
		public static T Value<T>(this T view, double value) where T : Slider { view.Value = value; return view; }
		/// <summary>
		/// Style marks for a renderer: a visible slider track, a line under the element, a drop
		/// shadow, how content fits. No renderer in the tree draws them, so they leave the element as it is.
		/// </summary>
		public static T TrackShow<T>(this T view) where T : Slider => view;

		public static T Color<T>(this T view, Color value) where T : BoxView { view.Color = value; return view; }
		public static T CornerRadius<T>(this T view, double value) where T : BoxView { view.CornerRadius = value; return view; }

		public static T Underline<T>(this T view) where T : View => view;
		public static T Shadow<T>(this T view) where T : View => view;
		public static T Aspect<T>(this T view, Aspect value) where T : View => view;

		public static T Children<T>(this T layout, params View[] children) where T : Layout<View>
		{
			foreach (var child in children)
				layout.Children.Add(child);
			return layout;
		}

		/// <summary>
		/// Adds one child per item, made by make.
		/// </summary>
		public static T Foreach<T, TItem>(this T layout, IEnumerable<TItem> items, Func<TItem, View> make) where T : Layout<View>
		{
			foreach (var item in items)
				layout.Children.Add(make(item));
			return layout;
		}

		/// <summary>
		/// Shows the items, each in the view make builds for it.
		/// </summary>
		public static CollectionView Foreach<TItem>(this CollectionView view, IEnumerable<TItem> items, Func<CollectionView, TItem, View> make)
		{
			view.ItemTemplate = new ItemViewSelector(item => make(view, (TItem)item));
			view.ItemsSource = items;
			return view;
		}

		/// <summary>
		/// Keeps the element's width at a share of its parent's width: the ratio, or what the
		/// calculator works out from the parent.
		/// </summary>
		public static T Ratio<T>(this T view, double ratio = 0, Func<View, double> calculator = null) where T : View
		{
			void Resize(object s, EventArgs e)
			{
				var parent = (View)view.Parent;
				view.WidthRequest = parent.Width * (calculator?.Invoke(parent) ?? ratio);
			}
			view.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(Element.Parent) && view.Parent is View parent)
					parent.SizeChanged += Resize;
			};
			return view;
		}

		/// <summary>
		/// Sets the binding context to viewModel when one is given, and binds the element's main
		/// property (a label's text, a box's colour, a slider's value) to key, or for a label
		/// without key to the property its text names. A label with text and key keeps its text
		/// as a caption before the value.
		/// </summary>
		public static T Bindings<T>(this T view, object viewModel = null, string key = null) where T : View
		{
			if (viewModel != null)
				view.BindingContext = viewModel;
			switch (view)
			{
				case Label label when key != null:
					label.SetBinding(Label.TextProperty, new Xamarin.Forms.Binding(key, stringFormat: label.Text == null ? null : label.Text + " {0}"));
					break;
				case Label label when label.Text != null:
					label.SetBinding(Label.TextProperty, label.Text);
					break;
				case BoxView box when key != null:
					box.SetBinding(BoxView.ColorProperty, new Xamarin.Forms.Binding(key, converter: new RGBAToColor()));
					break;
				case Slider slider when key != null:
					slider.SetBinding(Slider.ValueProperty, key);
					break;
			}
			return view;
		}

		/// <summary>
		/// Writes every slider change, converted, to the view model's property of that name.
		/// </summary>
		public static TView OnChangedUpdateViewModelProperty<TView, TIn, TOut>(this TView view, string property, Func<TView, TIn, TOut> convert) where TView : Slider
		{
			view.ValueChanged += (s, e) =>
				((BaseViewModel)view.BindingContext)[property] = convert(view, (TIn)Convert.ChangeType(e.NewValue, typeof(TIn)));
			return view;
		}

		/// <summary>
		/// Shows the element only while condition holds for the view model, asked again on every
		/// change of the model.
		/// </summary>
		public static T ShowElementCondition<T>(this T view, Func<BaseViewModel, bool> condition) where T : View
		{
			BaseViewModel model = null;
			void Changed(object s, System.ComponentModel.PropertyChangedEventArgs e) => view.IsVisible = condition(model);
			view.BindingContextChanged += (s, e) =>
			{
				if (model != null)
					model.PropertyChanged -= Changed;
				model = view.BindingContext as BaseViewModel;
				if (model != null)
					model.PropertyChanged += Changed;
			};
			return view;
		}

		/// <summary>
		/// A tap runs the command the view model holds under the name binding (or
		/// commandMethodName), with the model as parameter; the model is viewModel or else the
		/// element's binding context at the time of the tap.
		/// </summary>
		public static T GestureRecognizerClickCommand<T>(this T view, string binding = null, object viewModel = null, string commandMethodName = null) where T : View
		{
			var tap = new TapGestureRecognizer();
			tap.Tapped += (s, e) =>
			{
				var model = (BaseViewModel)(viewModel ?? view.BindingContext);
				((ICommand)model[binding ?? commandMethodName]).Execute(model);
			};
			view.GestureRecognizers.Add(tap);
			return view;
		}

		public static T OnTap<T>(this T view, EventHandler tapped) where T : View
		{
			var tap = new TapGestureRecognizer();
			tap.Tapped += tapped;
			view.GestureRecognizers.Add(tap);
			return view;
		}

		/// <summary>
		/// Runs allocated with the element, its width and its height whenever its size changes.
		/// </summary>
		public static T OnSizeAllocated<T>(this T view, Action<T, double, double> allocated) where T : View
		{
			view.SizeChanged += (s, e) => allocated(view, view.Width, view.Height);
			return view;
		}

		/// <summary>
		/// Shows the element while the binding context's bool property contextBinding is true and
		/// hides it (opacity 0) otherwise; the element, and the TLabel children of the TContainer
		/// it is put in, take the style class classBinding.
		/// </summary>
		public static TResult ToSelected<TLabel, TContainer, TView, TResult>(this TView view, string classBinding, string contextBinding)
			where TLabel : View where TContainer : Layout<View> where TView : TResult where TResult : View
		{
			view.StyleClass = new[] { classBinding };
			view.SetBinding(VisualElement.OpacityProperty, new Xamarin.Forms.Binding(contextBinding, converter: new BoolToOpacity()));
			view.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(Element.Parent) && view.Parent is TContainer container)
					foreach (var label in container.Children.OfType<TLabel>())
						label.StyleClass = new[] { classBinding };
			};
			return view;
		}

		class ItemViewSelector : DataTemplateSelector
		{
			readonly Func<object, View> _make;

			public ItemViewSelector(Func<object, View> make) => _make = make;

			protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => new DataTemplate(() => _make(item));
		}

		class RGBAToColor : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is RGBA color ? color.ToXFColor() : Xamarin.Forms.Color.Default;

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
		}

		class BoolToOpacity : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? 1d : 0d;

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (double)value > 0;
		}
	}
}
