/*
 * Contract for a view that loads one reminder list by id, title and date.
 */
using System;
using System.Runtime.CompilerServices;

namespace Reminder.Standard.Interfaces
{
    public interface IViewReminderListEvent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Load(string calendarId, string title, DateTime date);
    }
}
