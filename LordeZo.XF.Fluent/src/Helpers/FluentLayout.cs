using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LordeZo.XF.Fluent
{
    /// <summary>
    /// Starting points of the fluent page layouts: a framed body, a grid whose columns are added
    /// one by one, and a one-row grid.
    /// </summary>
    public static class FluentLayout
    {
        public static Frame CreateBody ()
        {
            return new Frame { Padding = 0, HasShadow = false };
        }

        public static Grid CreateGrid ()
        {
            return new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        }

        /// <summary>
        /// A grid of one row as tall as its content.
        /// </summary>
        public static Grid CreateRow ()
        {
            return CreateGrid ().SetRow (GridLength.Auto);
        }
    }

    /// <summary>
    /// One column of a fluent grid; the views given to it go into that column, in the first row.
    /// </summary>
    public class FluentColumn
    {
        readonly Grid _grid;
        readonly int _column;

        public FluentColumn (Grid grid, int column)
        {
            _grid = grid;
            _column = column;
        }

        /// <summary>
        /// The view takes the grid's binding context.
        /// </summary>
        public FluentColumn Add (View view)
        {
            _grid.Children.Add (view, _column, 0);
            return this;
        }

        /// <summary>
        /// The view keeps the binding context it has, instead of taking the grid's.
        /// </summary>
        public FluentColumn Bound (View view)
        {
            var context = view.BindingContext;
            Add (view);
            view.BindingContext = context;
            return this;
        }
    }

    public static class FluentLayoutExtensions
    {
        /// <summary>
        /// Runs action on the object and returns the object, so setters can be chained.
        /// </summary>
        public static T Do<T> (this T obj, System.Action<T> action)
        {
            action (obj);
            return obj;
        }

        public static Grid SetRow (this Grid grid, double height)
        {
            return grid.SetRow (new GridLength (height));
        }

        public static Grid SetRow (this Grid grid, GridLength height)
        {
            grid.RowDefinitions.Add (new RowDefinition { Height = height });
            return grid;
        }

        /// <summary>
        /// Adds a column of the given width after the ones already there, and lets fill put views
        /// into it.
        /// </summary>
        public static Grid AddColumn (this Grid grid, double width, Action<FluentColumn> fill)
        {
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (width) });
            fill?.Invoke (new FluentColumn (grid, grid.ColumnDefinitions.Count - 1));
            return grid;
        }

        /// <summary>
        /// Places a view at (column, row), both counted from 1, so a collection initializer can
        /// list the children as tuples.
        /// </summary>
        public static void Add (this Grid.IGridList<View> children, (View view, int column, int row) child)
        {
            children.Add (child.view, child.column - 1, child.row - 1);
        }

        public static T SetMargins<T> (this T view, double margin)
            where T : View
        {
            view.Margin = new Thickness (margin);
            return view;
        }

        /// <summary>
        /// Like the BoxView one: a shadow is an Android elevation of 5, none is 0.
        /// </summary>
        public static T SetHasShadow<T> (this T view, bool value)
            where T : Layout
        {
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.VisualElement.SetElevation (view, value ? 5 : 0);
            return view;
        }

        /// <summary>
        /// A new view of the given type bound to the model.
        /// </summary>
        public static TView Bind<TView> (this object model)
            where TView : View, new()
        {
            return new TView { BindingContext = model };
        }

        /// <summary>
        /// Drops a binding context set on the view, so it takes the one of the layout it is in.
        /// </summary>
        public static T Bind<T> (this T view)
            where T : View
        {
            view.ClearValue (BindableObject.BindingContextProperty);
            BindableObject.SetInheritedBindingContext (view, view.Parent?.BindingContext);
            return view;
        }

        /// <summary>
        /// Binds a layout to the context of the layout it is in; the views in it that were bound
        /// to a model of their own keep it.
        /// </summary>
        public static T BindContent<T> (this T view)
            where T : View
        {
            return view.Bind ();
        }

        /// <summary>
        /// Asks for the view to be measured and laid out again.
        /// </summary>
        public static void Invalidate (this View view)
        {
            ((IVisualElementController)view).InvalidateMeasure (InvalidationTrigger.MeasureChanged);
        }
    }
}
