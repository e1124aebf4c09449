/*
 * Converts an EventKit recurrence rule into the app's RepeatRuleBuilder, and declares an enum for
 * calendar sharing status.
 */
using System.Linq;
using LordeZo.XF.Fluent;
using Calendar.Domain.Firebase;
using EventKit;
using Extensions;
using Foundation;
using Xamarin.Forms;

namespace Calendar
{
    public static class EKRecurrenceRuleExtensions
    {
        /// <summary>
        /// The interval becomes the repeat step and the frequency becomes the count type. Weekly
        /// rules also copy their weekdays, monthly rules call SetDaysOfMonth once per listed day,
        /// and yearly rules call SetMonthsOfYear once per month. The end type is After when the
        /// occurrence count is above zero, else On with the end date, else Never. Example: every 2
        /// weeks for 10 times gives step 2, week, After, 10.
        /// </summary>
        public static RepeatRuleBuilder ToRepeatRuleBuilder(this EKRecurrenceRule rule)
        {
            var builder = new RepeatRuleBuilder();
            builder.SetEvery(rule.Interval);
            switch (rule.Frequency)
            {
                case EKRecurrenceFrequency.Daily:
                    builder.SetCountType(Firebase.Keys.CountTypeDay);
                    break;
                case EKRecurrenceFrequency.Weekly:
                    builder.SetCountType(Firebase.Keys.CountTypeWeek);
                    if (rule.DaysOfTheWeek != null)
                        builder.SetDaysOfWeek(rule.DaysOfTheWeek.ToList());
                    break;
                case EKRecurrenceFrequency.Monthly:
                    builder.SetCountType(Firebase.Keys.CountTypeMonth);
                    rule.DaysOfTheMonth?.ToList().ForEach(d => builder.SetDaysOfMonth(d.UInt32Value));
                    break;
                case EKRecurrenceFrequency.Yearly:
                    builder.SetCountType(Firebase.Keys.CountTypeYear);
                    rule.MonthsOfTheYear?.ToList().ForEach(d => builder.SetMonthsOfYear(d.UInt32Value));
                    break;
            }

            if (rule.RecurrenceEnd?.EndDate != null)
            {
                builder.SetStart(rule.RecurrenceEnd.EndDate.FromNSDate());
            }

            if (rule.RecurrenceEnd?.OccurrenceCount > 0)
            {
                builder.SetEndType(RepeatEndType.After);
                builder.SetOccurrences(rule.RecurrenceEnd.OccurrenceCount);
            }
            else if (rule.RecurrenceEnd?.EndDate != null)
            {
                builder.SetEndType(RepeatEndType.On);
                builder.SetValue(rule.RecurrenceEnd.EndDate.FromNSDate());
            }
            else
            {
                builder.SetEndType(RepeatEndType.Never);
            }

            return builder;
        }
    }

    public enum EKCalendarSharingStatus
    {
        None,
        To,
        By
    }
}
