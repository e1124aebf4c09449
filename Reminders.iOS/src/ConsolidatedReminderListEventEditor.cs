/*
 * Opens a consolidated reminder list event for editing. Edit prefetches the event's uncompleted
 * reminders, builds a view page for the event's date and hands it to the page helper from the
 * container. SetupMenu leaves the menu empty.
 */
using Autofac;
using Calendar;
using Calendar.Standard;
using Reminder.Standard;
using Reminders.PCL;
using Reminders.XF;
using System.Runtime.CompilerServices;
using Utils;
using Utils.Standard;
using Xamarin.Forms;

namespace Reminders.iOS
{
  public class ConsolidatedReminderListEventEditor : IEventEditor
  {
    ConsolidatedReminderListEvent _listEv;
    ViewConsolidatedReminderListEvent _page;

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void Edit ( IEvent evToEdit )
    {
      // Any other event type throws InvalidCastException here.
      _listEv = ( ConsolidatedReminderListEvent ) evToEdit;
      _listEv.PrefetchUncompletedReminders ( );
      _page = new ViewConsolidatedReminderListEvent ( _listEv.Date );

      IPageHelper pageHelper = AppLib.Container.Resolve<IPageHelperFactory> ( ).Resolve ( );
      pageHelper.SetPage ( _page );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void SetupMenu ( IMenuView menu, IEvent ev )
    {
      menu.Clear ( );
    }
  }
}
