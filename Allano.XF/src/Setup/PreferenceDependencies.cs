using Autofac;
using Calendar;
using Utils.Standard.Settings;

namespace Allano
{
    /// <summary>
    /// Registers the settings objects, one shared instance each.
    /// </summary>
    public static class PreferenceDependencies
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CalendarSettings>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<AppSettings>().As<IAppSettings>().SingleInstance();
        }
    }
}
