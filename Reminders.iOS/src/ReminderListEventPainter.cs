/*
 * Draws a reminder list event into a calendar cell with CoreGraphics. When icons are on, Paint
 * draws an icon beside the event image and narrows the area by the icon size. It then filters the
 * populated reminders, keeps as many as fit by line height, orders them by due date and has each
 * reminder paint itself as one row, moving the area down after each row. RowsRequired reports the
 * populated count, never less than one.
 */
using Autofac;
using CoreGraphics;
using Reminders.PCL;
using Reminders.XF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Utils;
using Utils.Standard;

namespace Reminders.iOS
{
  public class ReminderListEventPainter : Calendar.IEventPainter
  {
    /// <summary>
    /// Gap in points added to each row's leading; it also separates the icon from the image rect's
    /// bottom.
    /// </summary>
    const float spacing = 1.5f;
    IPainterHelper _painterHelper;

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public ReminderListEventPainter ( )
    {
      _painterHelper = AppLib.Container.Resolve<IPainterHelper> ( );
    }
    /// <summary>
    /// One row per reminder that Paint would show, and at least one row for the list itself.
    /// </summary>
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public int RowsRequired ( Calendar.EventPainterModel model, float width, Calendar.IEvent evToPaint )
    {
      // Counts all populated reminders, before any of Paint's filtering. A null, non-array or
      // empty result still gives 1.
      return Math.Max ( 1, ( evToPaint.Populate ( ) as ReminderEvent[] )?.Length ?? 0 );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void Paint ( CGContext ctx, Calendar.EventPainterModel model, CGRect rect, bool highlighted,
      Calendar.IEvent evToPaint, Dictionary<int, float> columnWidths, DateTime modelStart, int days )
    {
      ReminderListEvent ev = evToPaint as ReminderListEvent;
      CGRect normalized = model.ConvertToNormalizedCoords ( rect );

      if ( model.ShowEventIcons )
      {
        CGRect photoRect = model.GetEventImageRect ( rect );
        CGRect iconRect = new CGRect ( photoRect.X, photoRect.Bottom - spacing - model.IconSize, model.IconSize, model.IconSize );
        _painterHelper.DrawEventIcon ( ctx, "allano-logo.json", model.EventIconImageCache, iconRect );

        normalized.Location = new CGPoint ( normalized.X + model.IconSize, normalized.Y );
        normalized.Width -= model.IconSize;
      }

      ReminderEvent[] reminders = evToPaint.Populate ( ) as ReminderEvent[];

      // Incomplete reminders win: if even one exists, completed ones are dropped. If every
      // reminder is completed, only the dated ones stay; four completed reminders with two undated
      // leave two.
      if ( reminders.Any ( r => !r.Completed ) )
        reminders = reminders.Where ( r => !r.Completed ).ToArray ( );
      else if ( reminders.Any ( r => r.Due == null ) )
        reminders = reminders.Where ( r => r.Due != null ).ToArray ( );

      // One row is subtracted from those that fit. With height 60, spacing 1.5 and leading 13.5
      // that is 60 / 15 = 4, minus 1 = 3. A result of zero or below makes Take yield nothing.
      int maxCount = ( int ) ( normalized.Size.Height / ( spacing + evToPaint.GetFont ( ev.Title.ToString ( ), model ).Leading ) ) - 1;
      Func<ReminderEvent, bool> completedPredicate = r => r.Completed;
      Func<ReminderEvent, bool> overduePredicate = r => r.Overdue;
      Func<ReminderEvent, bool> notscheduledPredicate = r => !r.Scheduled;

      // Priority groups in order: completed, overdue, unscheduled, then the rest. A reminder
      // matching more than one of the first three is repeated once per match.
      IEnumerable<ReminderEvent> completedOrOverdue = reminders.Where ( completedPredicate ).Concat ( reminders.Where ( overduePredicate ) );
      IEnumerable<ReminderEvent> withUnscheduled = completedOrOverdue.Concat ( reminders.Where ( notscheduledPredicate ) );
      IEnumerable<ReminderEvent> grouped = withUnscheduled.Concat ( reminders.Where (
        r => !completedPredicate ( r ) && !overduePredicate ( r ) && !notscheduledPredicate ( r ) ) );

      // The cut by group priority happens before sorting, so groups decide membership and Due, or
      // Date when Due is null, decides drawing order.
      ReminderEvent[] list = grouped.Take ( maxCount ).OrderBy ( r => r.Due ?? r.Date ).ToArray ( );

      int row = 0;

      // The clip keeps rows that overflow the narrowed rect from drawing outside it.
      using ( CGPath path = model.CreatePath ( normalized ) )
      {
        ctx.AddPath ( path );
        ctx.Clip ( );

        foreach ( ReminderEvent r in list )
        {
          row++;
          // Reads the reminder's configuration as this list's Configuration type; conf is then
          // used without a null check.
          ReminderListEvent.Configuration conf = r.GetConfiguration<ReminderListEvent.Configuration> ( );
          // row == 1 marks the first row drawn.
          r.Paint ( ctx, model, normalized, highlighted, true, conf.ShowTime, conf.ShowImage, ev.Calendar.HideCompletedReminders, row == 1 );
          // Each step removes one row, spacing plus this reminder's title leading, from the height
          // and adds it to the top, placing the next reminder below.
          normalized.Size = new CGSize ( normalized.Width, normalized.Height - ( spacing + model.GetFont ( r.Title ).Leading ) );
          normalized.Location = new CGPoint ( normalized.X, normalized.Y + spacing + model.GetFont ( r.Title ).Leading );
        }
      }
    }
  }
}
