/*
 * Gives the shared app settings a mapper configuration that adds an AppSettingsProfile wrapping
 * those same settings.
 */
using Autofac;

using AutoMapper;

using Allano;

using Utils;

namespace allano.iOS.Common
{
    public static class AppSettingsMapper
    {
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Run ()
        {
            var appSettings = Repository.AppSettings;

            // The callback ignores its type argument and adds the profile to whatever
            // configuration it is handed.
            appSettings.SetMapper ((type, cfg) => cfg.AddProfile (new AppSettingsProfile (appSettings)));
        }
    }
}
