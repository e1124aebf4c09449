// Placeholders of proj-allano for types of other families that App (016) needs; the owners'
// versions replace them.
using System;
using Xamarin.Forms;

namespace Utils.XF.Commands
{
    public static class DeclarativeRegisterHelper
    {
        public static DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => new DeclarativeRegistrations().RegisterPageNav(page);
    }

    public class DeclarativeRegistrations
    {
        public DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => this;
    }
}

namespace LordeZo.Fluent
{
    public static class FluentBindingExtensions
    {
        public static TPage WithFluentBinding<TPage>(this TPage page) where TPage : Page => page;
    }
}

namespace LordeZo.XF
{
    public static class Extensions
    {
        public static void SetDefaultStyles() { }
    }
}

namespace Utils
{
    // Placeholder of the Service locator program A (007) calls; proj-utils owns it.
    public static class Service
    {
        public static T Resolve<T>() => Utils.Standard.Container.DI.Resolve<T>();

        public static global::Calendar.CalendarService.CalendarFeatures Calendar { get; } = new global::Calendar.CalendarService.CalendarFeatures();

        public static void PromptForPermission(IInAppPurchase purchase, Action completed) { }
    }

    // Placeholders of purchase-service members the programs call; proj-utils owns the interface.
    public static class InAppPurchaseServicePlaceholders
    {
        public static void Register(this IInAppPurchaseService service, Type purchase) => service.Add((IInAppPurchase)Activator.CreateInstance(purchase));

        public static System.Threading.Tasks.Task LoadProductsAsync(this IInAppPurchaseService service) => service.FetchPrices();

        public static System.Threading.Tasks.Task RegisterPurchase(this IInAppPurchaseService service, params IInAppPurchase[] purchases)
        {
            foreach (var purchase in purchases)
                service.Add(purchase);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

namespace LordeZo.iOS.Dependancies
{
    // Placeholder of the company registrations program A runs; proj-utils owns it.
    public class Company
    {
        public void Register() { }
    }
}

