using System;
using Autofac;
using AutoMapper;
using Allano.XF;
using Utils;

namespace Allano
{
    /// <summary>
    /// Builds the app's one Autofac container at start-up and hands it to the locators.
    /// </summary>
    public static class AllanoApp
    {
        public static void Run(Action<ContainerBuilder> overrideRegistrations, Action<ContainerBuilder> registrations, Func<IContainer, IInternalLog> internalLog)
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<InternalLog>().As<IInternalLog>().SingleInstance();
            builder.RegisterInstance(MapperResolver.Mapper).As<IMapper>();
            builder.RegisterType<PrimaryPageModel>().As<IPrimaryPageModel>().SingleInstance();
            builder.RegisterType<PrimaryPage>().AsSelf();

            registrations(builder);
            // The caller's overrides come last, so they win over the registrations above.
            overrideRegistrations?.Invoke(builder);

            var container = builder.Build();
            Utils.Standard.Container.DI.Container = container;

            Log.InternalLog = internalLog(container);
        }
    }
}
