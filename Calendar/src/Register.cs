/*
 * Registers the iOS implementations of the calendar's services with the Autofac container. Most
 * are single instances, so every resolve returns the same object.
 */
using LordeZo.Services.Support.Permission.iOS;
using LordeZo.Services.Support.Permission.Standard;
using Autofac;

namespace Calendar
{
    public static class Register
    {
        public static void Run(ContainerBuilder builder)
        {
            // The permissions object is created here, at registration time, not on first resolve.
            builder.RegisterInstance(new iPermissions()).As<IPermissions>().SingleInstance();
            // Whatever changes the calendars, the app hears of it as CalendarChanged.
            builder.RegisterType<CalendarHelper>().As<ICalendarHelper>().SingleInstance()
                .OnActivated(e => e.Instance.AddChangeNotification(() =>
                    Utils.ContainerResolver.Resolve<LordeZo.XF.Controls.Helpers.IMessagingHelper>().Send(Standard.XF.Setup.Messages.CalendarChanged)))
                // The contacts' birthdays and anniversaries join the calendar's entries.
                .OnActivated(e => e.Instance.AddFetcher((IEventFetcher)e.Context.Resolve<Standard.Repositories.IContactEventRepository>()));
            builder.RegisterType<Helpers.iOSEventHelper>().As<Interfaces.IiOSEventHelper>().SingleInstance();
            // Hands the container the helper's existing shared instance.
            builder.RegisterInstance(Standard.CalendarModelHelper.Instance).As<Standard.ICalendarModelHelper>();
            // No SingleInstance here, so each resolve builds a new edit page.
            builder.RegisterType<Pages.NativeEditEventPage>().As<Pages.IEditEventPage>();
            // With SingleInstance, both interfaces resolve to the same wrapper object.
            builder.RegisterType<Contacts.AddressBookWrapper>().As<Contacts.IAddressBookWrapper>().As<Contacts.IAddressBook>().SingleInstance();
            builder.RegisterType<Contacts.ContactsHelper>().As<Contacts.IContactsHelper>().SingleInstance();
            builder.RegisterType<Reminder.TaskHelper>().As<Reminder.ITaskHelper>().SingleInstance();
            builder.RegisterType<CalendarAppHelper>().As<ICalendarAppHelper>().SingleInstance();
            // Resolving ICalendarSettings builds a container-owned CalendarSettings, separate from
            // its static Instance.
            builder.RegisterType<CalendarSettings>().As<Calendar.Standard.Contracts.ICalendarSettings>().SingleInstance();
            // Pages the task edit page opens through the container.
            builder.RegisterType<Calendar.Standard.XF.Pages.AlertPage>().AsSelf();
            builder.RegisterType<Calendar.Standard.XF.Pages.RepeatRulePickerPage>().AsSelf();
        }
    }
}
