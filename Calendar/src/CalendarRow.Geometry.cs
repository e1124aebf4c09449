using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Calendar
{
    /// <summary>
    /// Tap and long-press callbacks with the event under the finger, and the column geometry the
    /// row draws with.
    /// </summary>
    public partial class CalendarRow
    {
        /// <summary>
        /// Where each event was last drawn, for hit-testing.
        /// </summary>
        private Dictionary<IEvent, CGRect> _eventRects = new Dictionary<IEvent, CGRect>();

        public Action<IEvent> OnTap { get; set; }

        public Action<IEvent> OnLongPress { get; set; }

        public CalendarRow() : this(new List<IEvent>())
        {
        }

        /// <summary>
        /// Left edge of a day column in points.
        /// </summary>
        public nfloat this[int column] => Bounds.Width * _columnWidths[column];

        /// <summary>
        /// The event drawn under the point, or null.
        /// </summary>
        public IEvent GetEventByLocation(CGPoint pt)
        {
            return _eventRects.LastOrDefault(x => x.Value.Contains(pt)).Key;
        }

        /// <summary>
        /// Column of a weekday, counted from the first day of the week of the current culture.
        /// </summary>
        public int DayOfWeek(int day)
        {
            return (day - (int) CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7;
        }

        /// <summary>
        /// Column of a date: its weekday. A row that lays its dates otherwise gives its own.
        /// </summary>
        protected virtual int Column(DateTime date)
        {
            return DayOfWeek((int) date.DayOfWeek);
        }

        /// <summary>
        /// True for an entry the row files in lines under its start date rather than by its hours.
        /// </summary>
        protected virtual bool InLines(IEvent ev)
        {
            return false;
        }

        /// <summary>
        /// Takes the model and sorts the events into day slots for it.
        /// </summary>
        public void CalcDaySlots(CalendarRowModel model)
        {
            _model = model;
            SortIntoDaySlots();
        }

        /// <summary>
        /// Size of an hour label, drawn left of the day columns.
        /// </summary>
        protected CGSize GetWidthOfHours()
        {
            return new NSString("00:00").StringSize(UIFont.SystemFontOfSize(12));
        }

        /// <summary>
        /// The text with the attributes, centred.
        /// </summary>
        protected NSAttributedString AlignCenter(string text, UIStringAttributes attributes)
        {
            attributes.ParagraphStyle.Alignment = UITextAlignment.Center;
            return new NSAttributedString(text, attributes);
        }
    }
}
