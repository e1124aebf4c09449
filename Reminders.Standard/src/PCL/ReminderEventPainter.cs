using System;
using Autofac;
using Calendar;
using CoreGraphics;
using UIKit;
using Utils;

namespace Reminders.PCL
{
    /// <summary>
    /// Draws one reminder as a row of text in a calendar cell: a done or open mark, the due time
    /// and the title.
    /// </summary>
    public class ReminderEventPainter
    {
        private readonly ReminderEvent _reminder;

        public ReminderEventPainter(ReminderEvent reminder)
        {
            _reminder = reminder;
        }

        /// <summary>
        /// Draws at the top of rect, one line high when singleLine is set. A completed reminder is
        /// left out when hideCompleted is set. A highlighted row is drawn in white.
        /// </summary>
        public void Paint(CGContext ctx, EventPainterModel model, CGRect rect, bool highlighted, bool singleLine,
            bool showTime, bool showImage, bool hideCompleted, bool first)
        {
            if (hideCompleted && _reminder.Completed)
                return;

            var text = _reminder.Title ?? "";
            if (showTime && _reminder.Due.HasValue && _reminder.Due.Value.TimeOfDay != TimeSpan.Zero)
                text = _reminder.Due.Value.ToString("t") + " " + text;
            if (showImage)
                text = (_reminder.Completed ? "☑ " : "☐ ") + text;

            var font = model.GetFont(_reminder.Title);
            var color = highlighted ? UIColor.White : UIColor.Black;
            var row = new CGRect(rect.X, rect.Y, rect.Width, singleLine ? font.LineHeight : rect.Height);
            AppLib.Container.Resolve<IPainterHelper>().PaintString(ctx, row, font, color, text, !singleLine);
        }
    }
}
