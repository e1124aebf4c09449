using Autofac;
using Calendar.Repositories;

namespace Allano
{
    /// <summary>
    /// Registers the stores the app reads and writes its events, tasks and calendars through.
    /// </summary>
    public static class DatabaseDependcies
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CalendarRepository>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<CalendarEventRepository>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<ContactEventRepository>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<TaskEventRepository>().AsImplementedInterfaces().SingleInstance();
        }
    }
}
