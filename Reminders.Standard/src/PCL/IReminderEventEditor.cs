/*
 * Contract for starting a new reminder in a given list with a due time.
 */
using System;
using Utils;
using Calendar;
using LordeZo;
using Reminders.Standard;
using Reminder.Standard.Interfaces;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public interface IReminderEventEditor
    {
        /// <summary>
        /// onSave is optional and defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddEvent(string calendarId, DateTime due, Action onSave = null);
    }
}
