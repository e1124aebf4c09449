/*
 * Contract for a view of the consolidated reminder list entry that loads asynchronously for a
 * given date.
 */
using System;
using Utils;
using LordeZo;
using Reminders.PCL;
using System.Threading.Tasks;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.Standard
{
    public interface IViewConsolidatedReminderListEvent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task LoadAsync(DateTime date);
    }
}
