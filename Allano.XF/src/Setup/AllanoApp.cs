/*
 * Builds the app's dependency container once at start-up and stores it in DI.Container. Run
 * registers the shared services and pages first, then the caller's registrations, then the
 * optional overrides, and only after that builds the container. The log factory is given the
 * finished container and runs after DI.Container is assigned; its result becomes Log.InternalLog.
 */
using System;
using Autofac;
using AutoMapper;
using Allano.XF;
using Utils;
using Utils.Standard.Container;
using Utils.Standard.Helpers;
using Utils.XF.Ads;
using Utils.XF.Services;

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

            // SingleInstance registrations give one shared object per container; the pages and
            // controls registered without it get a new instance on every resolve.
            builder.RegisterType<InternalLog>().As<IInternalLog>().SingleInstance();
            builder.RegisterInstance(MapperResolver.Mapper).As<IMapper>();
            // The main page, its model and the services the model takes that no Register adds.
            builder.RegisterType<PrimaryPageModel>().As<IPrimaryPageModel>().SingleInstance();
            builder.RegisterType<PrimaryPage>().AsSelf();
            builder.RegisterType<BannerAdvertControl>().AsSelf();
            builder.RegisterType<BannerAd>().As<IBannerAd>().SingleInstance();
            // AsImplementedInterfaces makes these resolvable by their interfaces only, not by
            // their own type.
            builder.RegisterType<Calendar.CalendarAppHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<ApplicationHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<AnalyticsHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<ContainerHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<InAppReviewService>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<InAppPurchaseService>().As<IInAppPurchaseService>().SingleInstance();
            builder.RegisterType<LordeZo.XF.Controls.Helpers.MessagingHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<LordeZo.Helpers.ColorModeHelper>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<Utils.XF.Views.InfoPage>().As<Utils.XF.Views.IInfoPage>();
            builder.RegisterType<AppChangesHelper>().As<IAppChangesHelper>().SingleInstance();

            // registrations is invoked without a null check, so callers must always pass it;
            // overrideRegistrations may be null.
            registrations(builder);
            // The caller's overrides come last, so they win over the registrations above.
            overrideRegistrations?.Invoke(builder);

            var container = builder.Build();
            DI.Container = container;

            Log.InternalLog = internalLog(container);
        }
    }
}
