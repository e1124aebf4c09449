/*
 * Contract for gaining access to reminders and reading them by date range or id.
 */
using System;
using Utils;
using Calendar;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public interface IReminderRequestManager
    {
        string DefaultCalendarId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RequestAuthorization(Action completed);
        /// <summary>
        /// ReminderListEventFetcher returns an empty list unless this is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Authorized();
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<ReminderEvent> Fetch(DateTime from, DateTime to);
        [MethodImpl(MethodImplOptions.NoInlining)]
        ReminderEvent Fetch(string id);
    }
}
