// Stands in for UIKit's table views and cells, picker views, date pickers and gesture recognizers.
// Tables and pickers ask their source/model for sections, rows and cells as UIKit would; gesture
// recognizers keep their handler (an action, or a target and selector) and Fire() runs it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public enum UITableViewStyle { Plain, Grouped, InsetGrouped }
    public enum UITableViewCellStyle { Default, Value1, Value2, Subtitle }
    public enum UITableViewCellSelectionStyle { None, Blue, Gray, Default }
    public enum UITableViewCellAccessory { None, DisclosureIndicator, DetailDisclosureButton, Checkmark, DetailButton }
    public enum UITableViewCellSeparatorStyle { None, SingleLine, SingleLineEtched, DoubleLineEtched = 2 }
    public enum UITableViewCellEditingStyle { None, Delete, Insert }
    public enum UITableViewRowAnimation { Fade, Right, Left, Top, Bottom, None, Middle, Automatic = 100 }
    public enum UITableViewScrollPosition { None, Top, Middle, Bottom }

    public class UITableViewCell : UIView
    {
        public UITableViewCell() : this(UITableViewCellStyle.Default, (string)null) { }
        public UITableViewCell(CGRect frame) : base(frame) { Init(); }
        public UITableViewCell(UITableViewCellStyle style, string reuseIdentifier) { Style = style; ReuseIdentifier = reuseIdentifier; Init(); }
        public UITableViewCell(UITableViewCellStyle style, NSString reuseIdentifier) : this(style, reuseIdentifier?.ToString()) { }
        public UITableViewCell(IntPtr handle) { Init(); }

        void Init()
        {
            Frame = new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, 44);
            ContentView = new UIView(Bounds);
            AddSubview(ContentView);
        }

        public UITableViewCellStyle Style { get; }
        public string ReuseIdentifier { get; set; }
        public UIView ContentView { get; private set; }
        UILabel textLabel, detailTextLabel;
        UIImageView imageView;
        public virtual UILabel TextLabel => textLabel ?? (textLabel = AddToContent(new UILabel()));
        public virtual UILabel DetailTextLabel => detailTextLabel ?? (detailTextLabel = AddToContent(new UILabel()));
        public virtual UIImageView ImageView => imageView ?? (imageView = AddToContent(new UIImageView()));
        T AddToContent<T>(T v) where T : UIView { ContentView.AddSubview(v); return v; }

        public virtual UITableViewCellSelectionStyle SelectionStyle { get; set; } = UITableViewCellSelectionStyle.Default;
        public virtual UITableViewCellAccessory Accessory { get; set; }
        public virtual UITableViewCellAccessory AccessoryType { get => Accessory; set => Accessory = value; }
        public virtual UIView AccessoryView { get; set; }
        public virtual UITableViewCellAccessory EditingAccessory { get; set; }
        public virtual UIView BackgroundView { get; set; }
        public virtual UIView SelectedBackgroundView { get; set; }
        public virtual UIEdgeInsets SeparatorInset { get; set; }
        public virtual bool Selected { get; set; }
        public virtual bool Highlighted { get; set; }
        public virtual bool Editing { get; set; }
        public virtual nint IndentationLevel { get; set; }
        public virtual void SetSelected(bool selected, bool animated) => Selected = selected;
        public virtual void SetHighlighted(bool highlighted, bool animated) => Highlighted = highlighted;
        public virtual void PrepareForReuse() { }
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            ContentView.Frame = Bounds;
        }
    }

    public class UITableViewHeaderFooterView : UIView
    {
        public UITableViewHeaderFooterView() { ContentView = new UIView(); AddSubview(ContentView); }
        public UITableViewHeaderFooterView(NSString reuseIdentifier) : this() { ReuseIdentifier = reuseIdentifier?.ToString(); }
        public string ReuseIdentifier { get; }
        public UIView ContentView { get; }
        public UILabel TextLabel { get; } = new UILabel();
    }

    public abstract class UITableViewSource : NSObject
    {
        public virtual nint NumberOfSections(UITableView tableView) => 1;
        public abstract nint RowsInSection(UITableView tableview, nint section);
        public abstract UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath);
        public virtual nfloat GetHeightForRow(UITableView tableView, NSIndexPath indexPath) => tableView.RowHeight;
        public virtual nfloat EstimatedHeight(UITableView tableView, NSIndexPath indexPath) => tableView.EstimatedRowHeight;
        public virtual nfloat GetHeightForHeader(UITableView tableView, nint section) => tableView.SectionHeaderHeight;
        public virtual nfloat GetHeightForFooter(UITableView tableView, nint section) => tableView.SectionFooterHeight;
        public virtual string TitleForHeader(UITableView tableView, nint section) => null;
        public virtual string TitleForFooter(UITableView tableView, nint section) => null;
        public virtual UIView GetViewForHeader(UITableView tableView, nint section) => null;
        public virtual UIView GetViewForFooter(UITableView tableView, nint section) => null;
        public virtual string[] SectionIndexTitles(UITableView tableView) => null;
        public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath) { }
        public virtual void RowDeselected(UITableView tableView, NSIndexPath indexPath) { }
        public virtual void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath) { }
        public virtual NSIndexPath WillSelectRow(UITableView tableView, NSIndexPath indexPath) => indexPath;
        public virtual void WillDisplay(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath) { }
        public virtual bool CanEditRow(UITableView tableView, NSIndexPath indexPath) => false;
        public virtual UITableViewCellEditingStyle EditingStyleForRow(UITableView tableView, NSIndexPath indexPath) => UITableViewCellEditingStyle.Delete;
        public virtual void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath) { }
        public virtual void Scrolled(UIScrollView scrollView) { }
    }

    public class UITableView : UIScrollView
    {
        readonly Dictionary<(long, long), UITableViewCell> visibleCells = new Dictionary<(long, long), UITableViewCell>();
        readonly Dictionary<string, Queue<UITableViewCell>> reusable = new Dictionary<string, Queue<UITableViewCell>>();
        readonly Dictionary<string, Type> registered = new Dictionary<string, Type>();
        UITableViewSource source;

        public UITableView() : this(new CGRect(0, 0, 0, 0), UITableViewStyle.Plain) { }
        public UITableView(CGRect frame) : this(frame, UITableViewStyle.Plain) { }
        public UITableView(CGRect frame, UITableViewStyle style) : base(frame) { Style = style; }

        public UITableViewStyle Style { get; }
        public virtual UITableViewSource Source { get => source; set { source = value; ReloadData(); } }
        public virtual nfloat RowHeight { get; set; } = 44;
        public virtual nfloat EstimatedRowHeight { get; set; }
        public virtual nfloat SectionHeaderHeight { get; set; } = 28;
        public virtual nfloat SectionFooterHeight { get; set; } = 28;
        public virtual UIView TableHeaderView { get; set; }
        public virtual UIView TableFooterView { get; set; }
        public virtual UIView BackgroundView { get; set; }
        public virtual UITableViewCellSeparatorStyle SeparatorStyle { get; set; } = UITableViewCellSeparatorStyle.SingleLine;
        public virtual UIColor SeparatorColor { get; set; }
        public virtual UIEdgeInsets SeparatorInset { get; set; }
        public virtual bool AllowsSelection { get; set; } = true;
        public virtual bool AllowsMultipleSelection { get; set; }
        public virtual bool Editing { get; set; }
        public NSIndexPath IndexPathForSelectedRow { get; private set; }

        public nint NumberOfSections() => source == null ? 0 : source.NumberOfSections(this);
        public nint NumberOfRowsInSection(nint section) => source == null ? 0 : source.RowsInSection(this, section);

        public virtual void RegisterClassForCellReuse(Type cellType, string reuseIdentifier) => registered[reuseIdentifier] = cellType;
        public virtual void RegisterClassForCellReuse(Type cellType, NSString reuseIdentifier) => RegisterClassForCellReuse(cellType, reuseIdentifier.ToString());

        public virtual UITableViewCell DequeueReusableCell(string identifier)
        {
            if (identifier != null && reusable.TryGetValue(identifier, out var q) && q.Count > 0)
            {
                var cell = q.Dequeue();
                cell.PrepareForReuse();
                return cell;
            }
            if (identifier != null && registered.TryGetValue(identifier, out var type))
            {
                var cell = (UITableViewCell)Activator.CreateInstance(type);
                cell.ReuseIdentifier = identifier;
                return cell;
            }
            return null;
        }
        public virtual UITableViewCell DequeueReusableCell(NSString identifier) => DequeueReusableCell(identifier?.ToString());
        public virtual UITableViewCell DequeueReusableCell(string identifier, NSIndexPath indexPath) => DequeueReusableCell(identifier);
        public virtual UITableViewCell DequeueReusableCell(NSString identifier, NSIndexPath indexPath) => DequeueReusableCell(identifier?.ToString());

        UITableViewCell Build(long section, long row)
        {
            var path = NSIndexPath.FromRowSection((nint)row, (nint)section);
            var cell = source.GetCell(this, path);
            if (cell == null) return null;
            double y = 0;
            for (long s = 0; s < section; s++)
                for (long r = 0; r < (long)NumberOfRowsInSection((nint)s); r++) y += (double)source.GetHeightForRow(this, NSIndexPath.FromRowSection((nint)r, (nint)s));
            for (long r = 0; r < row; r++) y += (double)source.GetHeightForRow(this, NSIndexPath.FromRowSection((nint)r, (nint)section));
            cell.Frame = new CGRect(0, y, Frame.Width, source.GetHeightForRow(this, path));
            AddSubview(cell);
            source.WillDisplay(this, cell, path);
            return cell;
        }

        void Recycle((long, long) key)
        {
            if (!visibleCells.TryGetValue(key, out var cell)) return;
            visibleCells.Remove(key);
            cell.RemoveFromSuperview();
            if (cell.ReuseIdentifier != null)
            {
                if (!reusable.TryGetValue(cell.ReuseIdentifier, out var q)) reusable[cell.ReuseIdentifier] = q = new Queue<UITableViewCell>();
                q.Enqueue(cell);
            }
        }

        /// Asks the source again for every row; all rows count as visible.
        public virtual void ReloadData()
        {
            foreach (var key in visibleCells.Keys.ToList()) Recycle(key);
            if (source == null) return;
            double height = 0;
            for (long s = 0; s < (long)NumberOfSections(); s++)
                for (long r = 0; r < (long)NumberOfRowsInSection((nint)s); r++)
                {
                    var cell = Build(s, r);
                    if (cell != null) { visibleCells[(s, r)] = cell; height += (double)cell.Frame.Height; }
                }
            ContentSize = new CGSize(Frame.Width, height);
        }
        public virtual void ReloadRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation)
        {
            foreach (var p in atIndexPaths ?? new NSIndexPath[0])
            {
                if (p == null) continue;
                var key = ((long)p.Section, (long)p.Row);
                Recycle(key);
                var cell = Build(key.Item1, key.Item2);
                if (cell != null) visibleCells[key] = cell;
            }
        }
        public virtual void InsertRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) => ReloadData();
        public virtual void DeleteRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) => ReloadData();
        public virtual void BeginUpdates() { }
        public virtual void EndUpdates() => ReloadData();

        public virtual UITableViewCell CellAt(NSIndexPath ns) => ns != null && visibleCells.TryGetValue(((long)ns.Section, (long)ns.Row), out var c) ? c : null;
        public virtual NSIndexPath IndexPathForCell(UITableViewCell cell)
        {
            foreach (var kv in visibleCells)
                if (kv.Value == cell) return NSIndexPath.FromRowSection((nint)kv.Key.Item2, (nint)kv.Key.Item1);
            return null;
        }
        public virtual UITableViewCell[] VisibleCells => visibleCells.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToArray();
        public virtual NSIndexPath[] IndexPathsForVisibleRows => visibleCells.Keys.OrderBy(k => k).Select(k => NSIndexPath.FromRowSection((nint)k.Item2, (nint)k.Item1)).ToArray();
        public virtual CGRect RectForRowAtIndexPath(NSIndexPath indexPath) => CellAt(indexPath)?.Frame ?? new CGRect(0, 0, 0, 0);

        public virtual void SelectRow(NSIndexPath indexPath, bool animated, UITableViewScrollPosition scrollPosition)
        {
            IndexPathForSelectedRow = indexPath;
            var cell = CellAt(indexPath);
            if (cell != null) cell.Selected = true;
        }
        public virtual void DeselectRow(NSIndexPath indexPath, bool animated)
        {
            var cell = CellAt(indexPath);
            if (cell != null) cell.Selected = false;
            if (IndexPathForSelectedRow != null && indexPath != null && IndexPathForSelectedRow.Row == indexPath.Row && IndexPathForSelectedRow.Section == indexPath.Section)
                IndexPathForSelectedRow = null;
        }
        public virtual void ScrollToRow(NSIndexPath indexPath, UITableViewScrollPosition atScrollPosition, bool animated)
        {
            var cell = CellAt(indexPath);
            if (cell != null) ScrollRectToVisible(cell.Frame, animated);
        }
        public virtual void SetEditing(bool editing, bool animated) => Editing = editing;

        /// A user's tap on a row: the source may redirect it, then the row is selected and RowSelected runs.
        public void TapRow(NSIndexPath indexPath)
        {
            if (!AllowsSelection || source == null) return;
            var path = source.WillSelectRow(this, indexPath);
            if (path == null) return;
            SelectRow(path, false, UITableViewScrollPosition.None);
            source.RowSelected(this, path);
        }
    }

    public class UIPickerViewModel : NSObject
    {
        public virtual nint GetComponentCount(UIPickerView pickerView) => 0;
        public virtual nint GetRowsInComponent(UIPickerView pickerView, nint component) => 0;
        public virtual string GetTitle(UIPickerView pickerView, nint row, nint component) => null;
        public virtual NSAttributedString GetAttributedTitle(UIPickerView pickerView, nint row, nint component) => null;
        public virtual UIView GetView(UIPickerView pickerView, nint row, nint component, UIView view) => null;
        public virtual nfloat GetComponentWidth(UIPickerView pickerView, nint component) => (nfloat)((double)pickerView.Frame.Width / Math.Max(1L, (long)GetComponentCount(pickerView)));
        public virtual nfloat GetRowHeight(UIPickerView pickerView, nint component) => 32;
        public virtual void Selected(UIPickerView pickerView, nint row, nint component) { }
    }

    public class UIPickerView : UIView
    {
        readonly Dictionary<long, long> selected = new Dictionary<long, long>();
        readonly Dictionary<(long, long), UIView> rowViews = new Dictionary<(long, long), UIView>();
        UIPickerViewModel model;

        public UIPickerView() { }
        public UIPickerView(CGRect frame) : base(frame) { }

        public virtual UIPickerViewModel Model { get => model; set { model = value; ReloadAllComponents(); } }
        public virtual bool ShowSelectionIndicator { get; set; }
        public virtual nint NumberOfComponents => model == null ? 0 : model.GetComponentCount(this);
        public virtual nint RowsInComponent(nint component) => model == null ? 0 : model.GetRowsInComponent(this, component);

        public virtual nint SelectedRowInComponent(nint component) => selected.TryGetValue((long)component, out var r) ? (nint)r : (RowsInComponent(component) > 0 ? 0 : -1);
        public virtual void Select(nint row, nint component, bool animated) => selected[(long)component] = (long)row;

        /// The row's view as the model gives it, or a label with the model's title.
        public virtual UIView ViewFor(nint row, nint component)
        {
            var key = ((long)component, (long)row);
            if (model == null || (long)row < 0 || (long)row >= (long)RowsInComponent(component)) return null;
            if (!rowViews.TryGetValue(key, out var v))
            {
                rowViews.TryGetValue(key, out var old);
                v = model.GetView(this, row, component, old);
                if (v == null)
                {
                    var title = model.GetAttributedTitle(this, row, component)?.Value ?? model.GetTitle(this, row, component);
                    v = new UILabel { Text = title };
                }
                rowViews[key] = v;
            }
            return v;
        }

        public virtual void ReloadComponent(nint component)
        {
            foreach (var k in rowViews.Keys.Where(k => k.Item1 == (long)component).ToList()) rowViews.Remove(k);
            var rows = (long)RowsInComponent(component);
            if (selected.TryGetValue((long)component, out var r) && r >= rows) selected[(long)component] = Math.Max(0, rows - 1);
        }
        public virtual void ReloadAllComponents()
        {
            rowViews.Clear();
            for (long c = 0; c < (long)NumberOfComponents; c++) ReloadComponent((nint)c);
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

    public class UIDatePicker : UIControl
    {
        public UIDatePicker() { }
        public UIDatePicker(CGRect frame) : base(frame) { }
        NSDate date = (NSDate)DateTime.UtcNow;
        public virtual NSDate Date { get => date; set => date = value; }
        public virtual void SetDate(NSDate date, bool animated) => Date = date;
        public virtual UIDatePickerMode Mode { get; set; } = UIDatePickerMode.DateAndTime;
        public virtual UIDatePickerStyle PreferredDatePickerStyle { get; set; }
        public virtual UIDatePickerStyle DatePickerStyle => PreferredDatePickerStyle;
        public virtual NSDate MinimumDate { get; set; }
        public virtual NSDate MaximumDate { get; set; }
        public virtual nint MinuteInterval { get; set; } = 1;
        public virtual double CountDownDuration { get; set; }
        public virtual NSTimeZone TimeZone { get; set; }

        /// A user's pick of a date: it is set and ValueChanged fires.
        public void Pick(NSDate date)
        {
            Date = date;
            SendActionForControlEvents(UIControlEvent.ValueChanged);
        }
    }

    public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized = 3 }

    public class UIGestureRecognizer : NSObject
    {
        readonly List<Action> handlers = new List<Action>();
        UIGestureRecognizerState state;

        public UIGestureRecognizer() { }
        public UIGestureRecognizer(Action action) { AddTarget(action); }
        public UIGestureRecognizer(NSObject target, ObjCRuntime.Selector action) { AddTarget(target, action); }

        protected void AddHandler(Action handler) => handlers.Add(handler);
        public void AddTarget(Action action) { if (action != null) handlers.Add(action); }

        /// The target's method exported under the selector's name (or named like it) runs with the recognizer.
        public void AddTarget(NSObject target, ObjCRuntime.Selector action)
        {
            if (target == null || action == null) return;
            var name = action.Name;
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttributes(typeof(ExportAttribute), true).Cast<ExportAttribute>().Any(e => e.Selector == name))
                ?? target.GetType().GetMethod(name.TrimEnd(':'), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) throw new ArgumentException("No method for selector " + name + " on " + target.GetType());
            handlers.Add(() => method.Invoke(target, method.GetParameters().Length == 0 ? new object[0] : new object[] { this }));
        }

        public virtual UIView View { get; internal set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool CancelsTouchesInView { get; set; } = true;
        public virtual bool DelaysTouchesBegan { get; set; }
        public virtual bool DelaysTouchesEnded { get; set; } = true;
        public virtual UIGestureRecognizerState State { get => state; set => state = value; }
        public Func<UIGestureRecognizer, bool> ShouldBegin { get; set; }
        public Func<UIGestureRecognizer, UIGestureRecognizer, bool> ShouldRecognizeSimultaneously { get; set; }
        public Func<UIGestureRecognizer, UITouch, bool> ShouldReceiveTouch { get; set; }
        public CGPoint Location { get; set; }
        public virtual CGPoint LocationInView(UIView view) => View == null || view == null || view == View ? Location : View.ConvertPointToView(Location, view);
        public virtual nint NumberOfTouches => 1;

        /// Recognizes the gesture: State is set (Recognized/Ended unless given) and every handler runs.
        public void Fire(UIGestureRecognizerState state = UIGestureRecognizerState.Ended)
        {
            if (!Enabled) return;
            State = state;
            foreach (var h in handlers.ToArray()) h();
        }
        public void Fire(CGPoint location, UIGestureRecognizerState state = UIGestureRecognizerState.Ended)
        {
            Location = location;
            Fire(state);
        }

        public virtual void Reset() { }
        public virtual void TouchesBegan(NSSet touches, UIEvent evt) { }
        public virtual void TouchesMoved(NSSet touches, UIEvent evt) { }
        public virtual void TouchesEnded(NSSet touches, UIEvent evt) { }
        public virtual void TouchesCancelled(NSSet touches, UIEvent evt) { }
        public virtual void RequireGestureRecognizerToFail(UIGestureRecognizer otherGestureRecognizer) { }
    }

    public class UITapGestureRecognizer : UIGestureRecognizer
    {
        public UITapGestureRecognizer() { }
        public UITapGestureRecognizer(Action action) : base(action) { }
        public UITapGestureRecognizer(Action<UITapGestureRecognizer> action) { if (action != null) AddHandler(() => action(this)); }
        public UITapGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
        public nuint NumberOfTapsRequired { get; set; } = 1;
        public nuint NumberOfTouchesRequired { get; set; } = 1;
    }

    public class UILongPressGestureRecognizer : UIGestureRecognizer
    {
        public UILongPressGestureRecognizer() { }
        public UILongPressGestureRecognizer(Action action) : base(action) { }
        public UILongPressGestureRecognizer(Action<UILongPressGestureRecognizer> action) { if (action != null) AddHandler(() => action(this)); }
        public UILongPressGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
        public double MinimumPressDuration { get; set; } = 0.5;
        public nfloat AllowableMovement { get; set; } = 10;
        public nuint NumberOfTapsRequired { get; set; }
        public nuint NumberOfTouchesRequired { get; set; } = 1;
    }

    [Flags]
    public enum UISwipeGestureRecognizerDirection : ulong { Right = 1, Left = 2, Up = 4, Down = 8 }

    public class UISwipeGestureRecognizer : UIGestureRecognizer
    {
        public UISwipeGestureRecognizer() { }
        public UISwipeGestureRecognizer(Action action) : base(action) { }
        public UISwipeGestureRecognizer(Action<UISwipeGestureRecognizer> action) { if (action != null) AddHandler(() => action(this)); }
        public UISwipeGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
        public UISwipeGestureRecognizerDirection Direction { get; set; } = UISwipeGestureRecognizerDirection.Right;
        public nuint NumberOfTouchesRequired { get; set; } = 1;
    }

    public class UIPanGestureRecognizer : UIGestureRecognizer
    {
        public UIPanGestureRecognizer() { }
        public UIPanGestureRecognizer(Action action) : base(action) { }
        public UIPanGestureRecognizer(Action<UIPanGestureRecognizer> action) { if (action != null) AddHandler(() => action(this)); }
        public UIPanGestureRecognizer(NSObject target, ObjCRuntime.Selector action) : base(target, action) { }
        public CGPoint Translation { get; set; }
        public CGPoint Velocity { get; set; }
        public CGPoint TranslationInView(UIView view) => Translation;
        public CGPoint VelocityInView(UIView view) => Velocity;
        public void SetTranslation(CGPoint translation, UIView view) => Translation = translation;
    }
}
