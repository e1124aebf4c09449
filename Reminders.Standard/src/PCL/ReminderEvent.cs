/*
 * Holds one reminder: its due date, completion date, priority, display order, alerts and repeat
 * rules. It derives whether the reminder is scheduled, overdue or due today against the local
 * clock. A list entry's Populate sets Configuration, which GetConfiguration returns typed. Paint
 * hands all drawing to a ReminderEventPainter built for this reminder.
 */
using System;
using System.Collections.ObjectModel;
using Calendar;
using LordeZo;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public class ReminderEvent : BaseEvent
    {
        #region Member Variables
        private ObservableCollection<AlertModel> _alerts;
        private ObservableCollection<RepeatRuleModel> _repeatRules;
        /// <summary>
        /// Null means no due date; Scheduled, Overdue and DueToday then all read false.
        /// </summary>
        private DateTime? _due;
        /// <summary>
        /// Not nullable, so it holds default(DateTime) until a value is set.
        /// </summary>
        private DateTime _completedDate;
        private int _priority;
        private int _displayOrder;
        #endregion

        #region Properties
        public ObservableCollection<AlertModel> Alerts { get { return _alerts; } [MethodImpl(MethodImplOptions.NoInlining)]set { _alerts = value; } }
        public ObservableCollection<RepeatRuleModel> RepeatRules { get { return _repeatRules; } [MethodImpl(MethodImplOptions.NoInlining)]set { _repeatRules = value; } }
        public DateTime? Due { get { return _due; } [MethodImpl(MethodImplOptions.NoInlining)]set { _due = value; } }
        public DateTime CompletedDate { get { return _completedDate; } [MethodImpl(MethodImplOptions.NoInlining)]set { _completedDate = value; } }
        public int Priority { get { return _priority; } [MethodImpl(MethodImplOptions.NoInlining)]set { _priority = value; } }
        public int DisplayOrder { get { return _displayOrder; } [MethodImpl(MethodImplOptions.NoInlining)]set { _displayOrder = value; } }

        /// <summary>
        /// How the list entry showing this reminder wants it drawn; set by the entry's Populate.
        /// </summary>
        public object Configuration { get; set; }

        /// <summary>
        /// Draws this reminder as a row of a list entry.
        /// </summary>
        public ReminderEventPainter Painter => new ReminderEventPainter(this);

        /// <summary>
        /// True when the reminder has a due date.
        /// </summary>
        public bool Scheduled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _due.HasValue; }
        }

        public bool Overdue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Compares full date and time, so a reminder due at 09:00 today is Overdue at
                // 09:01 while still DueToday.
                if (_due.HasValue)
                    return _due.Value < DateTime.Now;
                return false;
            }
        }

        public bool DueToday
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Compares only the calendar day: due at 23:59 today counts, due at 00:00 tomorrow
                // does not.
                if (_due.HasValue)
                    return _due.Value.Date == DateTime.Now.Date;
                return false;
            }
        }
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderEvent()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// The configuration when it is of type T, else null.
        /// </summary>
        public T GetConfiguration<T>() where T : class
        {
            // Null when Configuration is null or of another type. Asking for
            // ReminderListEvent.Configuration also succeeds when a consolidated entry set it,
            // since that type derives from it.
            return Configuration as T;
        }

        public void Paint(CoreGraphics.CGContext ctx, EventPainterModel model, CoreGraphics.CGRect rect, bool highlighted, bool singleLine,
            bool showTime, bool showImage, bool hideCompleted, bool first)
        {
            // The Painter property builds a fresh painter on every call.
            Painter.Paint(ctx, model, rect, highlighted, singleLine, showTime, showImage, hideCompleted, first);
        }
        #endregion
    }
}
