using Autofac;
using Reminder.Standard;
using Utils.Standard;
using Calendar.Standard;
using Reminders.PCL;
using Reminders.XF;
using Reminders.iOS;
using Reminders.Standard.XF.Pages;
using Calendar.iOS;
using EventKit;
using ObjCRuntime;
using Foundation;
using System.Runtime.CompilerServices;

namespace Reminders
{
  /// <summary>
  /// Autofac registrations for the reminder feature; Run is called with the app's container builder
  /// before the container is built, RunAfterBuild after.
  /// </summary>
  public static class Register
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Run ( ContainerBuilder builder )
    {
      // Events
      builder.RegisterGeneric ( typeof ( ConsolidatedEvent<> )).As ( typeof ( IConsolidatedEvent<> ));

      // Reminders
      builder.RegisterType<ReminderUtils> ( ).As<IReminderUtils> ( ).SingleInstance ( );
      // Creators, utilities and the editor factory are single instances shared across every
      // resolve.
      builder.RegisterType<ReminderListEventCreator> ( ).As<IReminderListEventCreator> ( ).SingleInstance ( );
      builder.RegisterType<ConsolidatedReminderListEventCreator> ( )
        .As<IConsolidatedReminderListEventCreator> ( ).SingleInstance ( );
      builder.RegisterType<ReminderEventEditorFactory> ( ).As<IReminderEventEditorFactory> ( ).SingleInstance ( );
      builder.RegisterType<ReminderEventEditor> ( ).As<IReminderEventEditor> ( );
      // View pages are registered without a lifetime, so each resolve gives a fresh page.
      builder.RegisterType<ViewConsolidatedReminderListEvent> ( ).AsSelf ( );
      builder.RegisterType<ViewReminderListEvent> ( ).AsSelf ( );
      builder.RegisterType<ReminderListStore> ( ).AsSelf ( ).SingleInstance ( );

      // Task pages and their models, resolved by the editor and by the edit page
      builder.RegisterType<EditTaskPage> ( ).As<IEditTaskDetailsPage> ( ).As<IEditTaskPage> ( );
      builder.RegisterType<EditTaskPageModel> ( ).As<IEditTaskPageModel> ( );
      builder.RegisterType<TaskDueDatePage> ( ).AsSelf ( );
      builder.RegisterType<TaskDueDatePageModel> ( ).As<ITaskDueDatePageModel> ( );
      builder.RegisterType<TaskCompletedDatePage> ( ).AsSelf ( );
      builder.RegisterType<TaskCompletedDatePageModel> ( ).As<ITaskCompletedDatePageModel> ( );
      builder.RegisterType<NotesPage> ( ).AsSelf ( );
      builder.RegisterType<TaskListsPage> ( ).AsSelf ( );
      builder.RegisterType<Reminders.Standard.XF.Pages.TasksByList.TasksByListPage> ( ).As<Reminders.Standard.ITasksByListPage> ( );
      builder.RegisterType<Reminders.Standard.XF.Pages.TasksByList.TasksByListPageModel> ( ).As<Reminders.Standard.XF.Pages.TasksByList.ITasksByListPageModel> ( );

      // iOS
      builder.RegisterType<ReminderRequestManager> ( ).As<IReminderRequestManager> ( ).SingleInstance ( );
      // The repository is a single instance, but it resolves its EKEventStore from the container
      // on every access.
      builder.RegisterType<ReminderRepository> ( ).As<IReminderRepository> ( ).SingleInstance ( );
      builder.RegisterType<EKEventStore> ( ).AsSelf ( ).SingleInstance ( );

      // In app purchase
      builder.RegisterType<iOS.InAppPurchase.BaseReminderInAppPurchase> ( );
      // The purchase step looks the page helper up through this factory.
      builder.RegisterType<Utils.PageHelperFactory> ( ).As<Utils.IPageHelperFactory> ( ).SingleInstance ( );
    }
    /// <summary>
    /// Run once the container is built: the default reminder list joins the calendar's entries.
    /// The calendar helper keeps its fetchers for the life of the process, so the list joins once.
    /// </summary>
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public static void RunAfterBuild ( )
    {
      if ( _fetcher == null )
        Utils.AppLib.Container.Resolve<Calendar.ICalendarHelper> ( ).AddFetcher ( _fetcher = new ReminderListEventFetcher ( ) );
    }
    static ReminderListEventFetcher _fetcher;
  }
}
