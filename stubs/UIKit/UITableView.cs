// Stands in for UIKit's table views and cells, picker views and gesture recognizers. Nothing in the
// build gives a table a source: a table's rows are the cells its renderer adds as subviews; a picker
// holds its model. A gesture
// recognizer keeps its handler and Fire() runs it with the recognizer, as a recognized gesture would.
using System;
using System.Linq;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public enum UITableViewCellSelectionStyle { None, Blue, Gray, Default }
    public enum UITableViewCellAccessory { None, DisclosureIndicator, DetailDisclosureButton, Checkmark, DetailButton }
    public enum UITableViewRowAnimation { None = 5 }

    public class UITableViewCell : UIView
    {
        UILabel textLabel, detailTextLabel;

        public UITableViewCell()
        {
            Frame = new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, 44);
            ContentView = new UIView(Bounds);
            AddSubview(ContentView);
        }

        public string ReuseIdentifier { get; set; }
        public UIView ContentView { get; }
        public virtual UILabel TextLabel => textLabel ?? (textLabel = AddToContent(new UILabel()));
        public virtual UILabel DetailTextLabel => detailTextLabel ?? (detailTextLabel = AddToContent(new UILabel()));
        UILabel AddToContent(UILabel label) { ContentView.AddSubview(label); return label; }

        public virtual UITableViewCellSelectionStyle SelectionStyle { get; set; } = UITableViewCellSelectionStyle.Default;
        public virtual UITableViewCellAccessory AccessoryType { get; set; }
        public virtual UIView AccessoryView { get; set; }
        public override void LayoutSubviews() => ContentView.Frame = Bounds;
    }

    public class UITableView : UIScrollView
    {
        public UITableView() { }
        public UITableView(CGRect frame) { Frame = frame; }

        // No source, so no sections, rows or cells.
        public virtual void ReloadData() { }
        public virtual nint NumberOfSections() => 0;
        public virtual nint NumberOfRowsInSection(nint section) => 0;
        public virtual UITableViewCell CellAt(NSIndexPath ns) => null;
        public virtual void ReloadRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) { }
        public virtual NSIndexPath IndexPathForCell(UITableViewCell cell) => null;
    }

    public class UIPickerViewModel : NSObject
    {
        public virtual void Selected(UIPickerView pickerView, nint row, nint component) { }
    }

    /// No wheel turns here: the picker holds its model, and selecting or reloading changes nothing shown.
    public class UIPickerView : UIView
    {
        public virtual UIPickerViewModel Model { get; set; }
        public virtual bool ShowSelectionIndicator { get; set; }
        public virtual void Select(nint row, nint component, bool animated) { }
        public virtual void ReloadComponent(nint component) { }
        public virtual void ReloadAllComponents() { }
    }

    public enum UIDatePickerMode { Time, Date, DateAndTime, CountDownTimer }

    public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized = 3 }

    public class UIGestureRecognizer : NSObject
    {
        Action handler;

        public UIGestureRecognizer() { }
        public UIGestureRecognizer(NSObject target, ObjCRuntime.Selector action)
        {
            // The target's method exported under the selector's name runs with the recognizer.
            var method = target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                .First(m => m.GetCustomAttributes(typeof(ExportAttribute), true).Cast<ExportAttribute>().Any(e => e.Selector == action.Name));
            handler = () => method.Invoke(target, method.GetParameters().Length == 0 ? new object[0] : new object[] { this });
        }
        protected void SetHandler(Action action) => handler = action;

        public virtual UIView View { get; internal set; }
        public virtual UIGestureRecognizerState State { get; set; }
        /// Where the gesture happened, in its view's coordinates.
        public CGPoint Location { get; set; }
        public virtual CGPoint LocationInView(UIView view) => View == null || view == null || view == View ? Location : View.ConvertPointToView(Location, view);

        /// Recognizes the gesture at a point of its view: State is set and the handler runs with the recognizer.
        public void Fire(CGPoint location, UIGestureRecognizerState state = UIGestureRecognizerState.Recognized)
        {
            Location = location;
            State = state;
            handler?.Invoke();
        }
        public void Fire() => Fire(Location);
    }

    public class UITapGestureRecognizer : UIGestureRecognizer
    {
        public UITapGestureRecognizer(Action<UITapGestureRecognizer> action) { SetHandler(() => action(this)); }
        public UITapGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
    }

    public class UILongPressGestureRecognizer : UIGestureRecognizer
    {
        public UILongPressGestureRecognizer() { }
        public UILongPressGestureRecognizer(Action<UILongPressGestureRecognizer> action) { SetHandler(() => action(this)); }
        public UILongPressGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
        public double MinimumPressDuration { get; set; } = 0.5;
    }

    [Flags]
    public enum UISwipeGestureRecognizerDirection : ulong { Right = 1, Left = 2, Up = 4, Down = 8 }

    public class UISwipeGestureRecognizer : UIGestureRecognizer
    {
        public UISwipeGestureRecognizer(Action<UISwipeGestureRecognizer> action) { SetHandler(() => action(this)); }
        public UISwipeGestureRecognizerDirection Direction { get; set; } = UISwipeGestureRecognizerDirection.Right;
    }
}
