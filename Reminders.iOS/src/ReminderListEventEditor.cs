/*
 * Edits a single reminder list event. Edit prefetches the uncompleted reminders in the event's
 * calendar store, shows a ViewReminderListEvent page and wires the page's Deleted and Saved
 * callbacks. Those callbacks either mark the event deleted or rewrite its configuration text, then
 * save it through the event's store. SetupMenu clears the menu and, when the event's calendar is
 * missing or gone, adds a notice and a Delete item.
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
  public class ReminderListEventEditor : IEventEditor
  {
    ReminderListEvent _listEv;
    ViewReminderListEvent _page;

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void Edit ( IEvent evToEdit )
    {
      // Any other event type throws InvalidCastException here.
      _listEv = ( ReminderListEvent ) evToEdit;
      _listEv.Calendar.Store.PrefetchAllUncompletedReminders ( );

      _page = new ViewReminderListEvent ( _listEv );

      IPageHelper pageHelper = AppLib.Container.Resolve<IPageHelperFactory> ( ).Resolve ( );
      pageHelper.SetPage ( _page );

      // Both handlers use _listEv, so Edit must have run before either one fires.
      _page.Deleted = DeleteEventReminder;
      _page.Saved = SaveEditedReminder;
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void SetupMenu ( IMenuView menu, IEvent ev )
    {
      menu.Clear ( );

      // The name comes from the event last passed to Edit, not from ev, and is null if Edit has
      // not run.
      string name = _listEv?.Calendar?.Name;
      string title = string.Format ( AppLib.Translation.GetString ( "CalendarHasBeenDeleted" ), name );

      ReminderListEvent listEv = ( ReminderListEvent ) ev;
      // The menu items are added only when the calendar is null or Exists is false; otherwise the
      // menu stays empty.
      if ( listEv?.Calendar == null || !( listEv.Calendar?.Exists ?? false ) )
      {
        menu.AddItem ( AppLib.Translation.GetString ( "NoReminderList" ), title, MenuState.On, false );
        menu.AddItem ( AppLib.Translation.GetString ( "Delete" ), args =>
        {
          listEv.SetDeleted ( );
          listEv.Store.Save ( listEv );
        }, MenuState.On );
      }
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void DeleteEventReminder ( ReminderEventModel model )
    {
      _listEv.SetDeleted ( );
      _listEv.Store.Save ( _listEv );
      // After deleting, the model's configuration is reset to the text of a default Configuration.
      model.Configuration = new ReminderListEvent.Configuration ( ).ToString ( );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void SaveEditedReminder ( ReminderEventModel reminder )
    {
      // Builds the configuration from the edited reminder and stores its text form on the event
      // before saving.
      _listEv.ConfigurationText = new ReminderListEvent.Configuration ( reminder ).ToString ( );
      _listEv.Store.Save ( _listEv );
    }
  }
}
