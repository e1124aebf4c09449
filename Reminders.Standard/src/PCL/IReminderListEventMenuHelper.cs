/*
 * Contract for adding menu entries for a reminder list entry; ReminderListEventMenuHelper
 * implements it.
 */
using Calendar;
using Utils;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public interface IReminderListEventMenuHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetupMenu(IMenuView menu, IEvent ev);
    }
}
