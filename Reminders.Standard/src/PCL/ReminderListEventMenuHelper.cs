/*
 * Adds two menu rows for a reminder list entry. Choosing either one broadcasts an EventDetails
 * change carrying that entry.
 */
using Utils;
using LordeZo;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public class ReminderListEventMenuHelper : IReminderListEventMenuHelper
    {
        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetupMenu(IMenuView menu, IEvent ev)
        {
            // Throws InvalidCastException when ev is not a ReminderListEvent.
            var listEv = (ReminderListEvent)ev;
            menu.Trios.Add("MAIN_SCREEN".Translate(), "LIST_MENU".Translate(), () => {
				new AppChange(AppChange.Change.EventDetails, listEv).Broadcast ();
            });

            // Both rows broadcast the same change; only their first text differs.
            menu.Trios.Add("SHOW_ALL_ITEMS".Translate(), "LIST_MENU".Translate(), () => {
				new AppChange(AppChange.Change.EventDetails, listEv).Broadcast ();
            });
        }
        #endregion
    }
}
