using LordeZo.Services.Support.Permission.iOS;
using LordeZo.Services.Support.Permission.Standard;
using Autofac;

namespace Calendar
{
    /// <summary>
    /// Adds iOS-specific services to the Autofac container.
    /// </summary>
    public static class Register
    {
        public static void Run(ContainerBuilder builder)
        {
            // A single shared iPermissions instance serves every IPermissions request.
            builder.RegisterInstance(new iPermissions()).As<IPermissions>().SingleInstance();
            builder.RegisterType<iOSCalendarHelper>().As<ICalendarHelper>().SingleInstance();
            builder.RegisterType<CalendarAppHelper>().As<ICalendarAppHelper>().SingleInstance();
            builder.RegisterType<CalendarSettings>().As<Calendar.Standard.Contracts.ICalendarSettings>().SingleInstance();
            // Pages the task edit page opens through the container.
            builder.RegisterType<Calendar.Standard.XF.Pages.AlertPage>().AsSelf();
            builder.RegisterType<Calendar.Standard.XF.Pages.RepeatRulePickerPage>().AsSelf();
        }
    }
}
