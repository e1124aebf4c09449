/*
 * Contract for filling a menu view with entries for a given event.
 */
using Calendar;
using Utils;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public interface IConsolidatedReminderListEventMenuHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetupMenu(IMenuView menu, IEvent ev);
    }
}
