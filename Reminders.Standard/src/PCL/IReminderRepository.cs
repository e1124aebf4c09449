/*
 * Contract for the reminder store. It reads reminders by day, date range, list or id, reads a
 * reminder's alerts and repeat rules, and saves or deletes reminders. ReminderListEventFetcher
 * reads DefaultCalendarId and Fetch(calendarId, date) from it, and ConsolidatedReminderListEvent
 * resolves it to call FetchUncompleted.
 */
using System;
using Utils;
using Calendar;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public interface IReminderRepository
    {
        /// <summary>
        /// ReminderListEventFetcher treats a null or empty value as no list to show and returns an
        /// empty result.
        /// </summary>
        string DefaultCalendarId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<ReminderEvent> Fetch(DateTime date);
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<ReminderEvent> Fetch(string calendarId, DateTime date);
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ReminderEvent> FetchAsync(string id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<ReminderEvent> Fetch(DateTime from, DateTime to);
        /// <summary>
        /// Unlike the other range reads, this one spans several lists and yields IEvent rather than
        /// ReminderEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<List<IEvent>> FetchAsync(IEnumerable<string> calendarIds, DateTime from, DateTime to);
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<ReminderEvent> Fetch(string calendarId, DateTime from, DateTime to);
        /// <summary>
        /// Open reminders of every list, with or without a due date.
        /// </summary>
        List<ReminderEvent> FetchUncompleted();
        [MethodImpl(MethodImplOptions.NoInlining)]
        ReminderEvent Fetch(string id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<AlertModel> FetchAlerts(string id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<RepeatRuleModel> FetchRepeatRules(string id);
        /// <summary>
        /// Returns the saved reminder's id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string Save(ReminderEvent model);
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Delete(string id);
    }
}
