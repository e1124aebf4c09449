/*
 * Declares the iOS calendar's view contracts: a painter that sizes and draws one event,
 * parameterless delegates that supply a bubble count, a colour or a visibility flag on demand, the
 * calendar view a layout exposes, and a row helper that builds an event's display text.
 */
using System.Runtime.CompilerServices;
using LordeZo;
using Autofac;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils;
using Event = Calendar.Standard.Domain.CalendarEvent;
using CalendarEventRepository = Calendar.Repositories.CalendarEventRepository;

namespace Calendar
{
    /// <summary>
    /// Works out how many rows an event needs when it is painted at a given width, and paints it.
    /// </summary>
    public interface IEventPainter
    {
        int RowsRequired(EventPainterModel model, float width, IEvent evToPaint);

        void Paint(CGContext ctx, EventPainterModel model, CGRect rect, bool highlighted, IEvent evToPaint,
            System.Collections.Generic.Dictionary<int, float> columnWidths, System.DateTime modelStart, int days);
    }

    public delegate int GetBubbleCountAction();

    public delegate UIColor GetColorAction();

    public delegate bool GetVisibleAction();

    /// <summary>
    /// The event menu's print action reads PrinterView from the year view on screen and casts it to
    /// YearBody, so that layout must return its YearBody here.
    /// </summary>
    public interface ICalendarView
    {
        UIView HeaderView { get; }

        void RemoveFromSuperview();

        void Unsubscribe();

        void GotoCurrent();

        void LayoutSubviews(bool force);

        bool ContainsToday { get; }

        UIView PrinterView { get; }
    }

    public interface IiOSCalendarRowHelper
    {
        NSMutableAttributedString GetDisplayString(CalendarRowModel model, IEvent ev);

        bool IsZombie(System.IntPtr handle);
    }
}
