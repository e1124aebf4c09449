using System;
using Autofac;
using AutoMapper;
using AutoMapper.Configuration;
using Allano;
using Allano.ViewModels;
using Calendar.Standard.ViewModels;
using Utils;

namespace allano.iOS.Common
{
    public static class CommonRegister
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Run (Action<ContainerBuilder> overrideRegistrations = null, Action<MapperConfigurationExpression> platformMappings = null)
        {
            SetupDI (overrideRegistrations, platformMappings);
        }

        /// <summary>
        /// Order matters: settings mapping and the shared mapper are set up before the container is
        /// built, and view lookup comes last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetupDI (Action<ContainerBuilder> overrideRegistrations = null, Action<MapperConfigurationExpression> platformMappings = null)
        {
            AppSettingsMapper.Run ();

            // The built mapper is handed to MapperResolver so code outside the container can reach
            // it; every map is validated first, so an unmapped destination member fails at start-up
            // rather than when that map is first used.
            MapperHelperSetup.Run (cfg => { cfg.AddProfile<ViewModelMappings> (); Mappings.Register (cfg); platformMappings?.Invoke (cfg); }, mapper => { mapper.ConfigurationProvider.AssertConfigurationIsValid (); MapperResolver.SetMapper (mapper); });

            // Database and preference registrations are added on top of the caller's overrides
            // when the container is built.
            AllanoApp.Run (overrideRegistrations, cb => {
                DatabaseDependcies.Register (cb);
                PreferenceDependencies.Register (cb);
                cb.RegisterType<Wrappers.YearViewWrapper> ().As<Calendar.Standard.XF.Views.IYearView> ();
            }, c => Container.Resolve<IInternalLog> ());

            // Reminder lists in the calendar rows are drawn by their own painters.
            Calendar.PainterContainer.Add (typeof (Reminders.PCL.ReminderListEvent), new Reminders.iOS.ReminderListEventPainter ());
            Calendar.PainterContainer.Add (typeof (Reminders.PCL.ConsolidatedReminderListEvent), new Reminders.iOS.ConsolidatedReminderListEventPainter ());
            // A tap on one opens it in its editor.
            Calendar.EventEditorContainer.Add (typeof (Reminders.PCL.ReminderListEvent), typeof (Reminders.iOS.ReminderListEventEditor));
            Calendar.EventEditorContainer.Add (typeof (Reminders.PCL.ConsolidatedReminderListEvent), typeof (Reminders.iOS.ConsolidatedReminderListEventEditor));

            // The type passed in anchors where view models are looked up for views.
            ViewLocator.Run (typeof(EventModel));
        }
    }
}
