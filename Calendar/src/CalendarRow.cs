/*
 * Lays out and draws one row of calendar entries spread over day columns. SetColumns stores the
 * column widths on the main thread, then SortIntoDaySlots files each entry into per-column
 * dictionaries of CalendarRowEventModel and asks for a redraw. Entries with a painter, or entries
 * kept in lines, are stacked as lines above the hours, and timed entries are placed by minutes
 * after the model's start hour. Draw walks those slots, gets each rectangle from EventRect and
 * paints it, recording the rectangles that taps and long presses use to find the touched entry.
 * Model must be set before any sort or draw, because both read _model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using CoreGraphics;
using Calendar.Standard;
using Calendar.Model;
using Calendar.Standard.Domain;
using Contacts.Standard.Contracts;
using EventKit;
using allano.Translations;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms.Internals;
using Component = System.ComponentModel.Component;
using CoreAnimation;
using CoreFoundation;
using HourMinute = Calendar.Model.CalendarRowEventModel.HourMinute;

namespace Calendar
{
    public partial class CalendarRow : UIScrollView
    {
        private CalendarRowModel _model;

        private Dictionary<int, float>
            _columnWidths = new Dictionary<int, float>(); // left start of column as percentage of row width

        /// <summary>
        /// Only checked for being positive. The gradient in SetupGradient always covers the whole
        /// layer height.
        /// </summary>
        private static float _fadePercentage = 0.1f;
        protected List<IEvent> _events;

        protected int _dayCount;

        private ICalendarRowHelper helper = Xamarin.Forms.DependencyService.Get<ICalendarRowHelper>();

        private nfloat oldWidth = 0;
        private IiOSApplicationHelper _appHelper = Utils.Container.Resolve<IiOSApplicationHelper>();
        private IEvent _highlightEvent;
        private IiOSCalendarRowHelper _nativeHelper = new iOSCalendarRowHelper();

        /// <summary>
        /// Thrown away and replaced on every SetColumns call.
        /// </summary>
        private Dictionary<IEvent, NSMutableAttributedString> _displayCache =
            new Dictionary<IEvent, NSMutableAttributedString>();

        protected float colorWithAlpha;

        /// <summary>
        /// Keyed first by column, then by slot index within that column. Each SortIntoDaySlots call
        /// rebuilds it from scratch.
        /// </summary>
        private Dictionary<int, Dictionary<int, CalendarRowEventModel>> _daySlots =
            new Dictionary<int, Dictionary<int, CalendarRowEventModel>>();

        private ICalendarHelper _calendarHelper = new iOSCalendarHelper();

        /// <summary>
        /// Height of the lines that entries without a time of day take above the hours.
        /// </summary>
        private float _linesHeight;

        private static Dictionary<int, Dictionary<int, float>> _columnCache =
            new Dictionary<int, Dictionary<int, float>>();

        private static nfloat _rectWidth;

        /// <summary>
        /// Direct bindings to the Objective-C runtime's message send, one without and one with an
        /// extra argument.
        /// </summary>
        [DllImport("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
        private static extern nint objc_msgSend(nint ptr, nint sel);

        [DllImport("/usr/lib/libobjc.dylib", EntryPoint = "objc_msgSend")]
        private static extern nint objc_msgSend(nint ptr, nint sel, nint symbol);

        /// <summary>
        /// Write-only. SortIntoDaySlots, EventRect and Draw all dereference _model, so this must be
        /// set first.
        /// </summary>
        public CalendarRowModel Model
        {
            set { _model = value; }
        }

        /// <summary>
        /// Returns the dictionary held in the field, so whoever calls it sees later SetColumns
        /// replacements only after reading the property again.
        /// </summary>
        public Dictionary<int, float> Columns
        {
            get { return _columnWidths; }
        }

        /// <summary>
        /// Keeps a reference to the caller's list, so changes the caller makes to that list take
        /// effect on the next sort.
        /// </summary>
        public CalendarRow(List<IEvent> events)
        {
            _events = events;

            this.AddGestureRecognizer(new UITapGestureRecognizer((UITapGestureRecognizer sender) => DoOnTap(sender)));
            this.AddGestureRecognizer(new UILongPressGestureRecognizer(
                (UILongPressGestureRecognizer sender) => DoOnLongPress(sender)));
        }

        /// <summary>
        /// Runs queued on the main thread, so the new widths are not in place when this returns.
        /// The cache is dropped and the slots rebuilt before the redraw is requested.
        /// </summary>
        public void SetColumns(Dictionary<int, float> widths)
        {
            this.BeginInvokeOnMainThread(() =>
            {
                _displayCache = new Dictionary<IEvent, NSMutableAttributedString>();
                _columnWidths = widths;
                SetupEvents();
            });
        }

        [Export("LongPressRecognizer:")]
        public void DoOnLongPress(UILongPressGestureRecognizer sender)
        {
            // Reacts only in the Began state, so each long press fires OnLongPress once and not
            // again on Changed or Ended.
            if (OnLongPress != null && sender.State == UIGestureRecognizerState.Began)
            {
                var pt = sender.LocationInView(this);
                OnLongPress(GetEventByLocation(pt));
            }
        }

        public void DoOnTap(UITapGestureRecognizer sender)
        {
            if (OnTap != null)
            {
                var pt = sender.LocationInView(this);
                OnTap(GetEventByLocation(pt));
            }
        }

        /// <summary>
        /// Setting oldWidth to zero defeats the width check in LayoutSubviews, so the frame is
        /// reset and a redraw requested even when the width is unchanged.
        /// </summary>
        public void LayoutSubviews(bool force)
        {
            if (force)
            {
                oldWidth = 0;
            }

            LayoutSubviews();
        }

        protected void SetupEvents()
        {
            SortIntoDaySlots();
            SetNeedsDisplay();
        }

        /// <summary>
        /// Assigns every entry to the columns it covers and works out its vertical position, either
        /// as lines or as minutes after _model.StartHour. It also sets _linesHeight, which
        /// EventRect uses to push timed blocks below the lines.
        /// </summary>
        protected void SortIntoDaySlots()
        {
            _daySlots = new Dictionary<int, Dictionary<int, CalendarRowEventModel>>();
            foreach (var ev in _events)
            {
                int firstSlot = Column(ev.StartDate());
                var endSlot = Column(ev.EndDate());
                // An entry drawn by a painter of its own (a reminder list), or one the row files in
                // lines, has no time of day: among its day's entries it takes the next lines above
                // the hours, one, or as many as its painter asks for and one more, as the painter
                // leaves its last line free.
                var painter = PainterContainer.Get(ev.GetType());
                if (painter != null || InLines(ev))
                {
                    if (!_daySlots.ContainsKey(firstSlot))
                        _daySlots.Add(firstSlot, new Dictionary<int, CalendarRowEventModel>());
                    _daySlots[firstSlot][_daySlots[firstSlot].Count] = new CalendarRowEventModel
                    {
                        Event = ev, Slots = 1, Line = _daySlots[firstSlot].Values.Sum(s => s.Lines),
                        Lines = (painter?.RowsRequired(new EventPainterModel(), (float) Bounds.Width, ev) ?? 0) + 1,
                    };
                    continue;
                }
                // A birthday stays in its start column only.
                if (ev is BirthdayEvent == true)
                {
                    endSlot = firstSlot;
                }
                else
                {
                    // An entry whose end date differs from its start date runs through column 6.
                    if ((endSlot < firstSlot &&
                         ev.StartDate().StartOfWeek(System.DayOfWeek.Sunday) != ev.EndDate().StartOfWeek(System.DayOfWeek.Sunday)) ||
                        ev.StartDate().Date != ev.EndDate().Date)
                    {
                        endSlot = 6;
                    }
                    else if (ev.StartDate().Date == ev.EndDate().Date)
                    {
                        // An entry that ends on its start date but at or before StartHour is not
                        // filed at all. One that ends before the cutoff stays in one column. The
                        // cutoff is 24 hours, or StartHour + 24 when EndsMidnight is set and
                        // EarlierStartTime is not. Anything later also takes the next column.
                        var endTimeOfDay = (ev.EndDate().ToLocalTime() - ev.EndDate().Date);
                        if (endTimeOfDay <= TimeSpan.FromHours(_model.StartHour))
                        {
                            continue;
                        }
                        else if (endTimeOfDay < TimeSpan.FromHours(
                            CalendarSettings.Instance.EarlierStartTime ||
                            CalendarSettings.Instance.EndsMidnight == false
                                ? 24
                                : _model.StartHour + 24))
                        {
                            endSlot = firstSlot;
                        }
                        else
                        {
                            endSlot = firstSlot + 1;
                        }
                    }
                }

                // With EarlierStartTime, a timed entry that reaches column 6 is stretched into a
                // further column 7.
                if (endSlot >= 6 && ev.AllDay() == false && CalendarSettings.Instance.EarlierStartTime)
                {
                    endSlot = 7;
                }

                // Each covered column gets its own model, so a three-day entry appears three times
                // with Day values 0, 1 and 2.
                for (int i = firstSlot; i <= endSlot; i++)
                {
                    if (!_daySlots.ContainsKey(i))
                    {
                        _daySlots.Add(i, new Dictionary<int, CalendarRowEventModel>());
                    }

                    int slotIndex = 0;
                    // Takes the lowest free index from 0 to 499. If none of them is free,
                    // slotIndex stays 0.
                    for (int j = 0; j < 500; j++)
                    {
                        if (!_daySlots[i].ContainsKey(j))
                        {
                            slotIndex = j;
                            break;
                        }
                    }

                    var st = ev.StartDate().ToLocalTime();
                    var date = st.Date;
                    var time = st - date;
                    // Counts minutes from StartHour. A start before StartHour is counted as 24
                    // hours, that is, after midnight at the bottom of the row. Example with
                    // StartHour 6: 09:30 gives 570 − 360 = 210, and 02:00 gives 1440 − 360 = 1080.
                    var startMinutes = (time < TimeSpan.FromHours(_model.StartHour)
                        ? 60 * 24
                        : (int) time.TotalMinutes) - (_model.StartHour * 60);


                    if (time >= TimeSpan.FromDays(1))
                    {
                        date = date.AddDays(-1);
                        time = st - date;
                    }

                    // The displayed start hour is clamped to StartHour for times at or before it,
                    // while startMinutes above uses the after-midnight reading.
                    var startTime = time <= TimeSpan.FromHours(_model.StartHour)
                        ? new HourMinute() {Hour = _model.StartHour}
                        : new HourMinute() {Hour = time.Hours, Minute = time.Minutes};

                    var ed = ev.EndDate().ToLocalTime();
                    date = ed.Date;
                    time = ed - date;
                    // Uses the same rule as startMinutes, applied to the local end time.
                    var endMinutes = (time < TimeSpan.FromHours(_model.StartHour)
                        ? 60 * 24
                        : (int) time.TotalMinutes) - (_model.StartHour * 60);


                    var endTime = time <= TimeSpan.FromHours(_model.StartHour)
                        ? new HourMinute() {Hour = _model.StartHour}
                        : new HourMinute() {Hour = time.Hours, Minute = time.Minutes};


                    // All-day entries, and entries ending before StartHour on a later date, run to
                    // the bottom of the row. Example with StartHour 6: endMinutes is 60 × 18 =
                    // 1080.
                    if (ev.AllDay() || (time < TimeSpan.FromHours(_model.StartHour) &&
                                      st.Date < ed.Date))
                    {
                        endMinutes = 60 * (24 - _model.StartHour);
                        endTime.Hour = _model.StartHour;
                        endTime.Minute = 0;
                    }

                    // End times more than 24 hours past StartHour are clamped to the bottom of the
                    // row in the same way.
                    if (time - TimeSpan.FromHours(_model.StartHour) > TimeSpan.FromHours(24))
                    {
                        endTime = new HourMinute() {Hour = _model.StartHour};
                        endMinutes = (24 - _model.StartHour) * 60;
                    }


                    // LeftEndSquare is true on every covered column but the first, and
                    // RightEndSquare on every column but the last. Draw passes these flags to
                    // DrawRoundRect for the block's continuing edges.
                    _daySlots[i][slotIndex] = new CalendarRowEventModel()
                    {
                        Event = ev,
                        Slots = endSlot - firstSlot + 1,
                        Day = i - firstSlot,
                        LeftEndSquare = i != firstSlot,
                        RightEndSquare = i != endSlot,
                        StartTime = startTime,
                        EndTime = endTime,
                        StartMinutes = startMinutes,
                        EndMinutes = endMinutes,
                    };
                }
            }
            // The hours start below the most lines a day's entries take.
            _linesHeight = _daySlots.Values.Select(d => d.Values.Sum(s => s.Lines)).DefaultIfEmpty(0).Max() * _model.ReminderHeight;
        }

        /// <summary>
        /// Does nothing unless the width changed since the last pass. Otherwise it fills the
        /// superview's bounds, so a superview must exist at that point.
        /// </summary>
        public override void LayoutSubviews()
        {
            if (oldWidth == Bounds.Width)
                return;

            oldWidth = Bounds.Width;
            Frame = Superview.Bounds;

            SetNeedsDisplay();
        }

        private void ContentOffsetChanged()
        {
            SetNeedsDisplay();
        }

        /// <summary>
        /// Replaces any earlier mask with a vertical gradient that is fully transparent at the top
        /// edge and opaque at the bottom.
        /// </summary>
        private void SetupGradient()
        {
            if (_fadePercentage <= 0f)
            {
                Debug.WriteLine("Fade percentage is zero");
                return;
            }

            Layer.Mask = null;

            var gradient = new CAGradientLayer
            {
                Frame = Layer.Bounds,
                StartPoint = new CGPoint(0.5f, 0),
                EndPoint = new CGPoint(0.5f, 1),
                Colors = new[]
                    {UIColor.FromWhiteAlpha(1, 0f).CGColor, UIColor.White.CGColor}
            };

            Layer.Mask = gradient;
        }

        public void CalcDaySlots()
        {
            CalcDaySlots(_model);
        }

        /// <summary>
        /// The height of one line, not of the whole row.
        /// </summary>
        public float HeightRequired
        {
            get { return _model.ReminderHeight; }
        }

        public float ActualHeightRequired
        {
            get { return _model.RequiredRowHeightForEvents(_events); }
        }

        /// <summary>
        /// Nothing is drawn for a row with no entries. With ClipsToBounds the frame width less 4 pt
        /// is used; otherwise the width of the dirty rectangle is used.
        /// </summary>
        public override void Draw(CGRect rect)
        {
            if (_events.Count == 0)
                return;
            base.Draw(rect);

            CGContext context = UIGraphics.GetCurrentContext();

            var width = ClipsToBounds ? Frame.Width - 4 : rect.Width;

            // Rebuilt on each draw so hit tests match what is currently on screen.
            _eventRects.Clear();
            foreach (var slot in _daySlots)
            {
                var lines = slot.Value.Values.Sum(e => e.Lines);
                foreach (var v in slot.Value)
                {
                    var rectEv = EventRect(slot.Key, v.Value, lines, width);

                    // Built for every entry, but only the default branch below draws it, centred
                    // and tail-truncated in the block.
                    var attributeNSString = AlignCenter(v.Value.Event.Title,
                        new UIStringAttributes
                        {
                            ForegroundColor = UIColor.Black,
                            Font = UIFont.SystemFontOfSize(12),
                            ParagraphStyle = new NSMutableParagraphStyle()
                            {
                                Alignment = UITextAlignment.Center,
                                LineBreakMode = UILineBreakMode.TailTruncation
                            }
                        });

                    // An entry whose type has a painter of its own is drawn by it.
                    var painter = PainterContainer.Get(v.Value.Event.GetType());
                    if (painter != null)
                    {
                        painter.Paint(context, new EventPainterModel(), rectEv, v.Value.Event == _highlightEvent,
                            v.Value.Event, _columnWidths, v.Value.Event.StartDate().Date, v.Value.Slots);
                    }
                    else
                    {
                        // Fills at half alpha. DrawRoundRect strokes with the same color at full
                        // alpha, using a 0.8 pt line and a 5 pt corner radius.
                        DrawRoundRect(context, v.Value.Event, 0.8f,
                            v.Value.LeftEndSquare,
                            v.Value.RightEndSquare,
                            5.0f,
                            v.Value.Event.Color().ColorWithAlpha(0.5f),
                            rectEv);

                        attributeNSString.DrawString(rectEv);
                    }
                    // An entry that spans several columns keeps only the rectangle of the last
                    // column drawn.
                    _eventRects[v.Value.Event] = rectEv;
                }
            }
        }

        /// <summary>
        /// Where an entry is drawn: in its column (the slot's key), by its lines or its hours.
        /// </summary>
        protected virtual CGRect EventRect(int column, CalendarRowEventModel slot, int lines, nfloat width)
        {
            // The column's fraction of the width, plus an even share of the remaining 45 %.
            // Example: width 400, column 0.14 and 10 entries give 56 + 180 / 10 = 74 pt.
            var blockWidth = _model.ColumnWidths[column] * (float) width +
                       ((float) width - (float) width * .55f) / _events.Count;

            var left = this[column];

            // The block's top is offset by one hour plus the row's own offset, and a timed
            // block's by the lines above the hours too. The block is padded by 4 pt on each
            // side so the border sits outside the slot's time span or lines.
            var top = _model.OneHourHeight * (_model.RowNumber + 1) - 4;
            // Line entries take Line × ReminderHeight from the top. Timed entries take
            // _linesHeight plus StartMinutes converted to hours. Example with OneHourHeight 40,
            // RowNumber 0, _linesHeight 20 and minutes 210 to 270: top 36, y = 36 + 20 + 140 =
            // 196, height 40 + 8 = 48.
            return slot.Lines > 0
                ? new CGRect(left + GetWidthOfHours().Width + 8 - 4, top + slot.Line * _model.ReminderHeight, blockWidth,
                    slot.Lines * _model.ReminderHeight + 8)
                : new CGRect(
                left + GetWidthOfHours().Width + 8 - 4,
                top + _linesHeight + _model.OneHourHeight * slot.StartMinutes / 60f, blockWidth,
                (slot.EndMinutes - slot.StartMinutes) / 60f * _model.OneHourHeight + 8
            );
        }

        /// <summary>
        /// Traces a rounded outline with arcs at the corners and at the midpoints, then fills it.
        /// </summary>
        private void DrawRoundRect(CGContext context, IEvent ev, float lineWidth, bool leftEndSquare,
            bool rightEndSquare, float radius, UIColor color, CGRect rect)
        {
            // The border uses the fill color at full opacity.
            var borderAlpha = color.ColorWithAlpha(1);
            context.SetFillColor(color.CGColor);
            context.SetStrokeColor(borderAlpha.CGColor);
            context.SetLineWidth(lineWidth);

            float top, bottom, left, mid, right;

            // If converting the bounds to float overflows, nothing is drawn.
            try
            {
                top = (float) rect.GetMinY();
                bottom = (float) rect.GetMaxY();
                left = (float) rect.GetMinX();
                // When the right end is rounded, mid is shifted right by half the line width. When
                // the right end is square, right is pulled in by 1 pt.
                mid = (float) ((rect.GetMaxX() + left + (rightEndSquare ? 0 : lineWidth)) / 2);
                right = (float) rect.GetMaxX() - (rightEndSquare ? 1 : 0);
            }
            catch (OverflowException)
            {
                return;
            }

            // Stops before building any path when the native helper flags the context's handle.
            if (_nativeHelper.IsZombie(context.Handle))
            {
                return;
            }

            var piOver2 = NMath.PI / 2;

            // Each arc is drawn clockwise between the listed angles, so the path goes down the
            // left side, along the bottom through a bump at mid, up the right side, and back along
            // the top.
            context.MoveTo(left, top + radius);
            context.AddLineToPoint(left, bottom - radius);
            context.AddArc(left + radius, bottom - radius, radius, NMath.PI, piOver2, true);

            context.AddLineToPoint(mid, bottom);
            context.AddArc(mid, bottom - radius, radius, piOver2, 0, true);
            context.AddLineToPoint(right, bottom - radius);
            context.AddArc(right - radius, bottom - radius, radius, 0, -piOver2, true);
            context.AddLineToPoint(right, top + radius);
            context.AddArc(right - radius, top + radius, radius, -piOver2, -NMath.PI, true);

            context.AddLineToPoint(mid, top);
            context.AddArc(mid, top + radius, radius, -NMath.PI, -NMath.PI - piOver2, true);
            context.AddLineToPoint(left + radius, top);
            context.AddArc(left + radius, top + radius, radius, -NMath.PI - piOver2, -NMath.PI * 2, true);

            context.DrawPath(CGPathDrawingMode.Fill);
            context.SaveState();
            context.StrokePath();
        }
    }
}
