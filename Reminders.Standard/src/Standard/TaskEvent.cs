/*
 * Holds one task as plain settable data behind the IEvent interface, with a few read-only members
 * derived from the stored ones. Several members are aliases over one value: CalendarIdentifier and
 * CalendarId read CalendarIdString, and Completed reads IsCompleted. Mappings copies it to and
 * from TaskModel and EditTaskPageModel by member name, so a member added here is matched or must
 * be ignored in those maps.
 */
using System;
using System.Collections.Generic;
using Calendar;
using Calendar.Standard.Domain;
using LordeZo;

namespace Reminders.Standard
{
    /// <summary>
    /// A task (an EventKit reminder) as stored data: its list, due and completion dates, priority,
    /// alarms (Reminders), repeat rules (Repeats) and subtasks. ExtraData keeps the native item.
    /// </summary>
    public class TaskEvent : IEvent
    {
        public string Id { get; set; }
        public string IdString { get; set; }
        public string Title { get; set; }
        public RGBA Color { get; set; }
        public string Notes { get; set; }
        public string Location { get; set; }
        public object Address { get; set; }
        public string CalendarIdString { get; set; }
        /// <summary>
        /// Setting CalendarIdentifier writes CalendarIdString, so both always read the same id.
        /// </summary>
        public string CalendarIdentifier { get => CalendarIdString; set => CalendarIdString = value; }
        public bool IsMovable { get; set; }
        public bool IsAllDay { get; set; }
        public bool IsCompleted { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public DateTime? CompletionDate { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// The lists start empty rather than null, so callers and the mapper's SubTasks.Count can
        /// use them without a null check.
        /// </summary>
        public List<CalendarEventAlarm> Reminders { get; set; } = new List<CalendarEventAlarm>();
        public List<CalendarEventRepeatRule> Repeats { get; set; } = new List<CalendarEventRepeatRule>();
        public List<TaskEvent> SubTasks { get; set; } = new List<TaskEvent>();
        public List<TaskEvent> CompletedSubTasks { get; set; } = new List<TaskEvent>();
        public object ExtraData { get; set; }
        public bool SkipWeekends { get; set; }
        public bool SkipBankHolidays { get; set; }
        public string TimeZoneId { get; set; }
        public long CreatedTS { get; set; }
        public long UpdatedTS { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public DateTime? LastOccurrenceUTCTime { get; set; }
        public DateTime? NextOccurrenceUTCTime { get; set; }
        public bool NextOccurrenceIgnoreTime { get; set; }
        public string TitleAsParameter { get; set; }
        public int? RepeatRuleId { get; set; }

        public string CalendarId => CalendarIdString;

        /// <summary>
        /// The day the task is shown on: its due date, else its start.
        /// </summary>
        public DateTime Date => DueDate ?? StartTime ?? DateTime.MinValue;

        public bool Completed => IsCompleted;

        public object Populate()
        {
            // The result is an array containing only this task, typed as object.
            return new IEvent[] { this };
        }

        public UIKit.UIFont GetFont(string text, EventPainterModel model)
        {
            // The font depends only on the model and the text; the task's own data is not used.
            return model.GetFont(text);
        }
    }
}
