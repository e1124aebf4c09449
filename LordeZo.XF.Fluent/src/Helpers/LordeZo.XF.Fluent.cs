using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using System;
using System.ComponentModel;
using LordeZo.XF.Fluent.Converters;
using System.Collections.ObjectModel;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Device = Xamarin.Forms.Device;
using Color = Xamarin.Forms.Color;
using Thickness = Xamarin.Forms.Thickness;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Helpers
{
    /// <summary>
    /// Reads colours written as text: a hex value ("#FF8800") or a colour name ("Red").
    /// </summary>
    public static class StringHelper
    {
        public static Color ConvertToColor (string value)
        {
            return (Color)new ColorTypeConverter ().ConvertFromInvariantString (value);
        }
    }

    public static class PageHelper
    {
        /// <summary>
        /// Builds a dimmed full-size overlay, makes it the page's content, moves the old content
        /// into it, and only then runs the show callback, so the callback sees the overlay already
        /// in the tree.
        /// </summary>
        public static void Show (this Page page, Action show)
        {
            var grid = new Grid
            {
                BackgroundColor = Color.Black.MultiplyAlpha(0.5),
                RowDefinitions =
                {
                    new RowDefinition{ Height = GridLength.Star },
                },
            };
            var topGrid = new Grid ();
            // The top grid goes in row 0, the first grid cell.
            grid.Children.Add (topGrid, 0, 0);
            var bottomGrid = new Grid ();
            // The bottom grid and the content layout both target row 1, so they share one cell and
            // the content is drawn over the bottom grid, being added later.
            grid.Children.Add (bottomGrid, 0, 1);

            var contentPage = page as ContentPage;
            // A page other than a content page has no content to move: the overlay then holds an
            // empty layout, and there is no view of the page to put it in.
            var content = contentPage?.Content;
            // Content that is already a StackLayout is reused as it stands; any other content is
            // wrapped in a new StackLayout below.
            var contentLayout = content as StackLayout;
            // The overlay takes the content's place as the page's content first, since a view has
            // one holder at a time: the page lets go of the old content before it moves.
            if (contentPage != null)
                contentPage.Content = grid;
            if (contentLayout == null)
            {
                contentLayout = new StackLayout
                {
                };
                if (content != null)
                    contentLayout.Children.Add (content);
            }
            // Adding the layout to the overlay grid moves the page's visible content into the
            // overlay.
            grid.Children.Add (contentLayout, 0, 1);
            // The row is set on the page itself as an attached property; a page sits in no grid,
            // so it places nothing.
            page.SetValue (Grid.RowProperty, 0);
            // Runs after the overlay is attached, so any changes the callback makes to the
            // overlay's views take effect while it is on screen.
            show ();
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class ActivityIndicatorExtensions
    {
        /// <summary>
        /// Sets the color.
        /// </summary>
        /// <returns>The color.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetColor<T> (this T view, string value)
            where T : ActivityIndicator
        {
            // The string is turned into a colour by the string helper before it is set, so the
            // accepted formats are those that helper supports.
            view.Color = Helpers.StringHelper.ConvertToColor (value);
            return view;
        }

        /// <summary>
        /// Sets the is running.
        /// </summary>
        /// <returns>The is running.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetIsRunning<T> (this T view, bool value)
            where T : ActivityIndicator
        {
            view.IsRunning = value;
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class BindableObjectExtensions
    {
        /// <summary>
        /// Sets the binding context.
        /// </summary>
        /// <returns>The binding context.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetBindingContext<T> (this T view, object value)
            where T : BindableObject
        {
            view.BindingContext = value;
            return view;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <returns>The binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="targetProperty">Target property.</param>
        /// <param name="binding">Binding.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetBinding<T> (this T view, BindableProperty targetProperty, BindingBase binding)
            where T : BindableObject
        {
            // Calls the framework's own binding method on the view, then returns the view so the
            // chain continues.
            view.SetBinding (targetProperty, binding);
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class BoxViewExtensions
    {
        /// <summary>
        /// Sets the corner radius.
        /// </summary>
        /// <returns>The corner radius.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetCornerRadius<T> (this T view, CornerRadius value)
            where T : BoxView
        {
            view.CornerRadius = value;
            return view;
        }

        /// <summary>
        /// Sets the corner radius.
        /// </summary>
        /// <returns>The corner radius.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetCornerRadius<T> (this T view, double value)
            where T : BoxView
        {
            // A single value gives the same radius on all four corners.
            view.CornerRadius = value;
            return view;
        }

        /// <summary>
        /// Sets the corner radius.
        /// </summary>
        /// <returns>The corner radius.</returns>
        /// <param name="view">View.</param>
        /// <param name="topLeft">Top left.</param>
        /// <param name="topRight">Top right.</param>
        /// <param name="bottomLeft">Bottom left.</param>
        /// <param name="bottomRight">Bottom right.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetCornerRadius<T> (this T view, double topLeft, double topRight, double bottomLeft, double bottomRight)
            where T : BoxView
        {
            // The corners go in the order top left, top right, bottom left, bottom right.
            view.CornerRadius = new CornerRadius (topLeft, topRight, bottomLeft, bottomRight);
            return view;
        }

        /// <summary>
        /// Sets the has shadow.
        /// </summary>
        /// <returns>The has shadow.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetHasShadow<T> (this T view, bool value)
            where T : BoxView
        {
            // A shadow is mapped to an Android elevation of 5 and no shadow to 0. This is an
            // Android platform-specific setting, so other platforms do not use it.
            view.On<Xamarin.Forms.PlatformConfiguration.Android> ().SetElevation (value ? 5 : 0);
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class ButtonExtensions
    {
        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, string value)
            where T : Xamarin.Forms.Button
        {
            view.Text = value;
            return view;
        }

        /// <summary>
        /// Sets the corner radius.
        /// </summary>
        /// <returns>The corner radius.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetCornerRadius<T> (this T view, int value)
            where T : Xamarin.Forms.Button
        {
            // A whole number radius applied to all the button corners.
            view.CornerRadius = value;
            return view;
        }

        /// <summary>
        /// Sets the clicked.
        /// </summary>
        /// <returns>The clicked.</returns>
        /// <param name="view">View.</param>
        /// <param name="clickedAction">Clicked action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetClicked<T> (this T view, Action clickedAction)
            where T : Xamarin.Forms.Button
        {
            // Each call adds another handler instead of replacing the old one, so calling this
            // twice runs both actions on every click. A null action is allowed and does nothing
            // when clicked.
            view.Clicked += (sender, e) => clickedAction?.Invoke ();
            return view;
        }

        /// <summary>
        /// Sets the clicked.
        /// </summary>
        /// <returns>The clicked.</returns>
        /// <param name="view">View.</param>
        /// <param name="clickedAction">Clicked action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetClicked<T> (this T view, Action<object, EventArgs> clickedAction)
            where T : Xamarin.Forms.Button
        {
            // The button and event arguments are passed on unchanged. As with the overload above,
            // handlers build up over repeated calls.
            view.Clicked += (sender, e) => clickedAction?.Invoke (sender, e);
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class EditorExtensions
    {
        /// <summary>
        /// Attached property with a default of false. The setter below only stores the flag, so it
        /// has an effect only where something else reads it.
        /// </summary>
        public static readonly BindableProperty ShowLinksProperty = BindableProperty.CreateAttached ("ShowLinks", typeof (bool), typeof (Editor), false);

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, string value)
            where T : Editor
        {
            view.Text = value;
            return view;
        }

        /// <summary>
        /// Setters the show links.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="value">If set to <c>true</c> value.</param>
        public static void SetShowLinks (BindableObject view, bool value)
        {
            view.SetValue (ShowLinksProperty, value);
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class ElementExtensions
    {
        /// <summary>
        /// Sets the style identifier.
        /// </summary>
        /// <returns>The style identifier.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetStyleId<T> (this T view, string value)
            where T : Element
        {
            // Sets the style identifier; the value is stored as given.
            view.StyleId = value;
            return view;
        }

        /// <summary>
        /// Sets the effect.
        /// </summary>
        /// <returns>The effect.</returns>
        /// <param name="view">View.</param>
        /// <param name="effect">Effect.</param>
        public static T SetEffect<T> (this T view, Effect effect)
            where T : Element
        {
            // Effects are added to the list, never replacing one already there, so the same effect
            // passed twice is attached twice.
            view.Effects.Add (effect);
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class FlexLayoutExtensions
    {
        /// <summary>
        /// Sets the direction.
        /// </summary>
        /// <returns>The direction.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetDirection<T> (this T view, FlexDirection direction)
            where T : FlexLayout
        {
            view.Direction = direction;
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class FormattedStringExtensions
    {
        /// <summary>
        /// Sets the spans.
        /// </summary>
        /// <returns>The spans.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetSpans<T> (this T view, ObservableCollection<Span> value)
            where T : FormattedString
        {
            // Clears the current spans first, so the result holds only the given spans, in the
            // given order. The collection passed in is not kept; its items are copied into the
            // span list.
            view.Spans.Clear ();
            foreach (var item in value)
            {
                view.Spans.Add (item);
            }
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class LayoutExtensions
    {
        /// <summary>
        /// Sets the is clip to bounds.
        /// </summary>
        /// <returns>The is clip to bounds.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetIsClippedToBounds<T> (this T view, bool value)
            where T : Layout
        {
            view.IsClippedToBounds = value;
            return view;
        }

        /// <summary>
        /// Sets the padding.
        /// </summary>
        /// <returns>The padding.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetPadding<T> (this T view, Thickness value)
            where T : Layout
        {
            view.Padding = value;
            return view;
        }

        /// <summary>
        /// Sets the padding.
        /// </summary>
        /// <returns>The padding.</returns>
        /// <param name="view">View.</param>
        /// <param name="uniformSize">Uniform size.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetPadding<T> (this T view, double uniformSize)
            where T : Layout
        {
            // One value for all four sides. For example, 10 gives 10 on left, top, right and
            // bottom.
            view.Padding = new Thickness (uniformSize);
            return view;
        }

        /// <summary>
        /// Sets the padding.
        /// </summary>
        /// <returns>The padding.</returns>
        /// <param name="view">View.</param>
        /// <param name="horizontalSize">Horizontal size.</param>
        /// <param name="verticalSize">Vertical size.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetPadding<T> (this T view, double horizontalSize, int verticalSize)
            where T : Layout
        {
            // The horizontal value sets left and right, the vertical value sets top and bottom.
            // For example, (8, 4) gives left 8, top 4, right 8, bottom 4.
            view.Padding = new Thickness (horizontalSize, verticalSize);
            return view;
        }

        /// <summary>
        /// Sets the padding.
        /// </summary>
        /// <returns>The padding.</returns>
        /// <param name="view">View.</param>
        /// <param name="left">Left.</param>
        /// <param name="top">Top.</param>
        /// <param name="right">Right.</param>
        /// <param name="bottom">Bottom.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetPadding<T> (this T view, double left, int top, int right, int bottom)
            where T : Layout
        {
            // The sides go in the order left, top, right, bottom.
            view.Padding = new Thickness (left, top, right, bottom);
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class SearchBarExtensions
    {
        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, string value)
            where T : SearchBar
        {
            view.Text = value;
            return view;
        }

        /// <summary>
        /// Sets the text color.
        /// </summary>
        /// <returns>The text color.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTextColor<T> (this T view, Color value)
            where T : SearchBar
        {
            view.TextColor = value;
            return view;
        }

        /// <summary>
        /// Sets the font.
        /// </summary>
        /// <returns>The font.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFont<T> (this T view, Font value)
            where T : SearchBar
        {
            // All three parts of the font are copied, so any family, attributes or size set on the
            // view before are overwritten.
            view.FontFamily = value.FontFamily;
            view.FontAttributes = value.FontAttributes;
            view.FontSize = value.FontSize;
            return view;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <returns>The binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="name">Name.</param>
        /// <param name="converter">Converter.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetBinding<T> (this T view, string name, IValueConverter converter)
            where T : SearchBar
        {
            // The binding targets the text, as for the other controls. The converter can be null,
            // in which case the bound value is used as is.
            view.SetBinding (SearchBar.TextProperty, new Xamarin.Forms.Binding (name, converter: converter));
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class SpanExtensions
    {
        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, string value)
            where T : Span
        {
            view.Text = value;
            return view;
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, DateTime value)
            where T : Span
        {
            // Formatted with the current culture's default date and time pattern, so the same
            // value can read differently on devices with different settings.
            view.Text = value.ToString ();
            return view;
        }

        /// <summary>
        /// Sets the text color.
        /// </summary>
        /// <returns>The text color.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTextColor<T> (this T view, Color value)
            where T : Span
        {
            view.TextColor = value;
            return view;
        }

        /// <summary>
        /// Sets the font attributes.
        /// </summary>
        /// <returns>The font attributes.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFontAttributes<T> (this T view, FontAttributes value)
            where T : Span
        {
            view.FontAttributes = value;
            return view;
        }

        /// <summary>
        /// Sets the font.
        /// </summary>
        /// <returns>The font.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFont<T> (this T view, Font value)
            where T : Span
        {
            // Copies family, attributes and size together, overwriting each of them.
            view.FontFamily = value.FontFamily;
            view.FontAttributes = value.FontAttributes;
            view.FontSize = value.FontSize;
            return view;
        }

        /// <summary>
        /// Sets the font size.
        /// </summary>
        /// <returns>The font size.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFontSize<T> (this T view, string value)
            where T : Span
        {
            // The string is read as XAML reads a font size: a number or a named size ("Large").
            view.FontSize = (double)new FontSizeConverter ().ConvertFromInvariantString (value);
            return view;
        }

        /// <summary>
        /// Sets the size of the font.
        /// </summary>
        /// <returns>The font size.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFontSize<T> (this T view, double value)
            where T : Span
        {
            view.FontSize = value;
            return view;
        }

        /// <summary>
        /// Sets the size of the font.
        /// </summary>
        /// <returns>The font size.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFontSize<T> (this T view, NamedSize value)
            where T : Span
        {
            // Named sizes are resolved to a number once, when this is called, against this span,
            // so later changes to the platform's size table do not update it.
            view.FontSize = Device.GetNamedSize (value, view);
            return view;
        }

        /// <summary>
        /// Sets the size of the font.
        /// </summary>
        /// <returns>The font size.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetFontSize<T> (this T view, int value)
            where T : Span
        {
            view.FontSize = value;
            return view;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <returns>The binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="name">Name.</param>
        /// <param name="converter">Converter.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetBinding<T> (this T view, string name, IValueConverter converter)
            where T : Span
        {
            // Binds the span text to the named property of the binding context. This does the same
            // as the text binding method below.
            view.SetBinding (Span.TextProperty, new Xamarin.Forms.Binding (name, converter: converter));
            return view;
        }

        /// <summary>
        /// Sets the text binding.
        /// </summary>
        /// <returns>The text binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="name">Name.</param>
        /// <param name="converter">Converter.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTextBinding<T> (this T view, string name, IValueConverter converter)
            where T : Span
        {
            // Same target and binding as the binding method above; calling both leaves only the
            // second binding in place.
            view.SetBinding (Span.TextProperty, new Xamarin.Forms.Binding (name, converter: converter));
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class StackLayoutExtensions
    {
        /// <summary>
        /// Sets the space.
        /// </summary>
        /// <returns>The space.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetSpace<T> (this T view, double value)
            where T : StackLayout
        {
            // Sets the gap between children of the stack.
            view.Spacing = value;
            return view;
        }

        /// <summary>
        /// Sets the orientation.
        /// </summary>
        /// <returns>The orientation.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetOrientation<T> (this T view, StackOrientation value)
            where T : StackLayout
        {
            view.Orientation = value;
            return view;
        }
	}
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class TableRootExtensions
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <returns>The title.</returns>
        /// <param name="root">Root.</param>
        /// <param name="value">Value.</param>
        public static TableRoot SetTitle (this TableRoot root, string value)
        {
            root.Title = value;
            return root;
        }

        /// <summary>
        /// Adds the section.
        /// </summary>
        /// <returns>The section.</returns>
        /// <param name="root">Root.</param>
        /// <param name="section">Section.</param>
        public static TableRoot AddSection(this TableRoot root, TableSection section)
        {
            // Sections are added after any already in the root, so the order of calls is the
            // display order.
            root.Add(section);
            return root;
        }

    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class TableSectionExtensions
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <returns>The title.</returns>
        /// <param name="section">Section.</param>
        /// <param name="value">Value.</param>
        public static TableSection SetTitle (this TableSection section, string value)
        {
            section.Title = value;
            return section;
        }

        /// <summary>
        /// Adds the cell.
        /// </summary>
        /// <returns>The cell.</returns>
        /// <param name="section">Section.</param>
        /// <param name="cell">Cell.</param>
        public static TableSection AddCell (this TableSection section, Cell cell)
        {
            // Cells are added after those already in the section, so the order of calls is the
            // display order.
            section.Add (cell);
            return section;
        }
    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class TableViewExtensions
    {
        /// <summary>
        /// Sets the intent.
        /// </summary>
        /// <returns>The intent.</returns>
        /// <param name="tableView">Table view.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetIntent<T> (this T tableView, TableIntent value)
            where T:TableView
        {
            tableView.Intent = value;
            return tableView;
        }

		/// <summary>
		/// Sets the root.
		/// </summary>
		/// <returns>The root.</returns>
		/// <param name="tableView">Table view.</param>
		/// <param name="value">Value.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static T SetRoot<T> (this T tableView, TableRoot value)
			where T : TableView
		{
			// Replaces the whole root, so sections added to an earlier root are no longer shown.
			tableView.Root = value;
			return tableView;
		}


    }
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class ToolbarItemExtensions
    {
        /// <summary>
        /// Sets the action.
        /// </summary>
        /// <returns>The action.</returns>
        /// <param name="view">View.</param>
        /// <param name="action">Action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetAction<T> (this T view, Action action)
            where T : ToolbarItem
        {
            // Handlers build up on repeated calls, so each call adds one more action per click. A
            // null action does nothing.
            view.Clicked += (s, e) => action?.Invoke ();
            return view;
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="view">View.</param>
        /// <param name="text">Text.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetText<T> (this T view, string text)
            where T : ToolbarItem
        {
            view.Text = text;
            return view;
        }

        /// <summary>
        /// Sets the priority.
        /// </summary>
        /// <returns>The priority.</returns>
        /// <param name="view">View.</param>
        /// <param name="priority">Priority.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetPriority<T> (this T view, int priority)
            where T : ToolbarItem
        {
            view.Priority = priority;
            return view;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <returns>The binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="name">Name.</param>
        /// <param name="converter">Converter.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetBinding<T> (this T view, string name, IValueConverter converter)
            where T : ToolbarItem
        {
            // Binds the toolbar item text; this does the same as the text binding method below.
            view.SetBinding (ToolbarItem.TextProperty, new Xamarin.Forms.Binding (name, converter: converter));
            return view;
        }

        /// <summary>
        /// Sets the text binding.
        /// </summary>
        /// <returns>The text binding.</returns>
        /// <param name="view">View.</param>
        /// <param name="name">Name.</param>
        /// <param name="converter">Converter.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTextBinding<T> (this T view, string name, IValueConverter converter)
            where T : ToolbarItem
        {
            // Same target as the binding method above; the last call wins.
            view.SetBinding (ToolbarItem.TextProperty, new Xamarin.Forms.Binding (name, converter: converter));
            return view;
        }
	}
}

namespace LordeZo.XF.Fluent.Extensions
{
    public static class ViewCellExtensions
    {
        /// <summary>
        /// Sets the height.
        /// </summary>
        /// <returns>The height.</returns>
        /// <param name="view">View.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetHeight<T> (this T view, double value)
            where T : Xamarin.Forms.ViewCell
        {
            view.Height = value;
            return view;
        }

        /// <summary>
        /// Sets the tapped.
        /// </summary>
        /// <returns>The tapped.</returns>
        /// <param name="view">View.</param>
        /// <param name="action">Action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTapped<T> (this T view, Action action)
            where T : Xamarin.Forms.ViewCell
        {
            // Handlers build up over repeated calls. A null action is allowed and does nothing on
            // tap.
            view.Tapped += (s, e) => action?.Invoke ();
            return view;
        }

        /// <summary>
        /// Sets the tapped.
        /// </summary>
        /// <returns>The tapped.</returns>
        /// <param name="view">View.</param>
        /// <param name="action">Action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTapped<T> (this T view, Action<T> action)
            where T : Xamarin.Forms.ViewCell
        {
            // The sender is cast to the cell type, so the action gets the tapped cell itself. The
            // cast throws if the event is raised with a sender of another type.
            view.Tapped += (s, e) => action?.Invoke ((T)s);
            return view;
        }

        /// <summary>
        /// Sets the tapped.
        /// </summary>
        /// <returns>The tapped.</returns>
        /// <param name="view">View.</param>
        /// <param name="eventHandler">Event handler.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T SetTapped<T> (this T view, EventHandler eventHandler)
            where T : Xamarin.Forms.ViewCell
        {
            // The handler is added, not swapped, so earlier handlers still run.
            view.Tapped += eventHandler;
            return view;
        }
    }
}

namespace LordeZo.XF.Fluent.Converters
{
    /// <summary>
    /// Wraps a single-value converter so it can be supplied where a multi-value converter is
    /// expected.
    /// </summary>
    public class ValueConverterMultiSource : IMultiValueConverter
    {
        IValueConverter _valueConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueConverterMultiSource"/> class.
        /// </summary>
        /// <param name="valueConverter">Value converter.</param>
        public ValueConverterMultiSource (IValueConverter valueConverter)
        {
            // The converter is stored as given; a null is not checked here.
            this._valueConverter = valueConverter;
        }

        public object Convert (object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The single-value converter sees the first source value.
            return _valueConverter.Convert (values[0], targetType, parameter, culture);
        }

        public object[] ConvertBack (object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { _valueConverter.ConvertBack (value, targetTypes[0], parameter, culture) };
        }
    }
}
