using System;
using System.Collections.Generic;
using Calendar.Standard.Domain;
using Reminders.PCL;

namespace Reminders.Standard
{
    /// <summary>
    /// A task (an EventKit reminder) as stored data: its list, due and completion dates, priority,
    /// alarms (Reminders), repeat rules (Repeats) and subtasks. ExtraData keeps the native item.
    /// </summary>
    public class TaskEvent : CalendarEvent
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public Xamarin.Forms.Color Color { get; set; }
        public string Notes { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
        public string CalendarIdentifier { get; set; }
        public string CalendarIdString { get; set; }
        public bool IsMovable { get; set; }
        public bool IsAllDay { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public DateTime? CompletionDate { get; set; }
        public ReminderPriority Priority { get; set; }
        public List<CalendarEventAlarm> Reminders { get; set; } = new List<CalendarEventAlarm>();
        public List<CalendarEventRepeatRule> Repeats { get; set; } = new List<CalendarEventRepeatRule>();
        public List<TaskEvent> SubTasks { get; set; } = new List<TaskEvent>();
        public List<TaskEvent> CompletedSubTasks { get; set; } = new List<TaskEvent>();
        public object ExtraData { get; set; }
        public bool SkipWeekends { get; set; }
        public bool SkipBankHolidays { get; set; }
        public string TimeZoneId { get; set; }
        public long? CreatedTS { get; set; }
        public long? UpdatedTS { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public DateTime? LastOccurrenceUTCTime { get; set; }
        public DateTime? NextOccurrenceUTCTime { get; set; }
        public bool NextOccurrenceIgnoreTime { get; set; }
        public string TitleAsParameter { get; set; }
        public string RepeatRuleId { get; set; }
    }
}
