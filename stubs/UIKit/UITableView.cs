// Stands in for UIKit's table views and cells, picker views and gesture recognizers. Tables and
// pickers ask their source/model for rows as UIKit would; a gesture recognizer keeps its handler and
// Fire() runs it with the recognizer, as a recognized gesture would.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public enum UITableViewCellStyle { Default, Value1, Value2, Subtitle }
    public enum UITableViewCellSelectionStyle { None, Blue, Gray, Default }
    public enum UITableViewCellAccessory { None, DisclosureIndicator, DetailDisclosureButton, Checkmark, DetailButton }
    public enum UITableViewRowAnimation { Fade, Right, Left, Top, Bottom, None, Middle, Automatic = 100 }

    public class UITableViewCell : UIView
    {
        UILabel textLabel, detailTextLabel;

        public UITableViewCell() : this(UITableViewCellStyle.Default, null) { }
        public UITableViewCell(UITableViewCellStyle style, string reuseIdentifier)
        {
            Style = style;
            ReuseIdentifier = reuseIdentifier;
            Frame = new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, 44);
            ContentView = new UIView(Bounds);
            AddSubview(ContentView);
        }

        public UITableViewCellStyle Style { get; }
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

    public abstract class UITableViewSource : NSObject
    {
        public virtual nint NumberOfSections(UITableView tableView) => 1;
        public abstract nint RowsInSection(UITableView tableview, nint section);
        public abstract UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath);
    }

    /// All rows count as visible: a reload asks the source for every cell and keeps them.
    public class UITableView : UIScrollView
    {
        readonly Dictionary<(long Section, long Row), UITableViewCell> cells = new Dictionary<(long, long), UITableViewCell>();
        UITableViewSource source;

        public UITableView() { }
        public UITableView(CGRect frame) : base(frame) { }

        public virtual UITableViewSource Source { get => source; set { source = value; ReloadData(); } }
        public virtual nfloat RowHeight { get; set; } = 44;

        public nint NumberOfSections() => source == null ? 0 : source.NumberOfSections(this);
        public nint NumberOfRowsInSection(nint section) => source == null ? 0 : source.RowsInSection(this, section);

        void Load(long section, long row)
        {
            if (cells.TryGetValue((section, row), out var old)) old.RemoveFromSuperview();
            var cell = source.GetCell(this, NSIndexPath.FromRowSection((nint)row, (nint)section));
            long index = row;
            for (long s = 0; s < section; s++) index += (long)NumberOfRowsInSection((nint)s);
            cell.Frame = new CGRect(0, index * (double)RowHeight, (double)Frame.Width, (double)RowHeight);
            AddSubview(cell);
            cells[(section, row)] = cell;
        }

        public virtual void ReloadData()
        {
            foreach (var c in cells.Values) c.RemoveFromSuperview();
            cells.Clear();
            if (source == null) return;
            long count = 0;
            for (long s = 0; s < (long)NumberOfSections(); s++)
                for (long r = 0; r < (long)NumberOfRowsInSection((nint)s); r++, count++) Load(s, r);
            ContentSize = new CGSize((double)Frame.Width, count * (double)RowHeight);
        }
        public virtual void ReloadRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation)
        {
            foreach (var p in atIndexPaths)
                if (p != null && source != null) Load((long)p.Section, (long)p.Row);
        }

        public virtual UITableViewCell CellAt(NSIndexPath ns) => ns != null && cells.TryGetValue(((long)ns.Section, (long)ns.Row), out var c) ? c : null;
        public virtual NSIndexPath IndexPathForCell(UITableViewCell cell)
        {
            foreach (var kv in cells)
                if (kv.Value == cell) return NSIndexPath.FromRowSection((nint)kv.Key.Row, (nint)kv.Key.Section);
            return null;
        }
    }

    public class UIPickerViewModel : NSObject
    {
        public virtual nint GetComponentCount(UIPickerView pickerView) => 0;
        public virtual nint GetRowsInComponent(UIPickerView pickerView, nint component) => 0;
        public virtual string GetTitle(UIPickerView pickerView, nint row, nint component) => null;
        public virtual void Selected(UIPickerView pickerView, nint row, nint component) { }
    }

    public class UIPickerView : UIView
    {
        readonly Dictionary<long, long> selected = new Dictionary<long, long>();
        UIPickerViewModel model;

        public UIPickerView() { }
        public UIPickerView(CGRect frame) : base(frame) { }

        public virtual UIPickerViewModel Model { get => model; set { model = value; ReloadAllComponents(); } }
        public virtual bool ShowSelectionIndicator { get; set; }
        public virtual nint RowsInComponent(nint component) => model == null ? 0 : model.GetRowsInComponent(this, component);
        public virtual nint SelectedRowInComponent(nint component) => selected.TryGetValue((long)component, out var r) ? (nint)r : (RowsInComponent(component) > 0 ? 0 : -1);
        public virtual void Select(nint row, nint component, bool animated) => selected[(long)component] = (long)row;

        /// Keeps the selected row within the rows the model now has.
        public virtual void ReloadComponent(nint component)
        {
            var rows = (long)RowsInComponent(component);
            if (selected.TryGetValue((long)component, out var r) && r >= rows) selected[(long)component] = Math.Max(0, rows - 1);
        }
        public virtual void ReloadAllComponents()
        {
            for (long c = 0; model != null && c < (long)model.GetComponentCount(this); c++) ReloadComponent((nint)c);
        }

        /// A user's spin of a wheel to a row: the row is selected and the model told.
        public void Spin(nint row, nint component)
        {
            Select(row, component, true);
            model?.Selected(this, row, component);
        }
    }

    public enum UIDatePickerMode { Time, Date, DateAndTime, CountDownTimer }
    public enum UIDatePickerStyle { Automatic, Wheels, Compact, Inline }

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
