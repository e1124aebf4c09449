/*
 * Checks purchases and launch behaviour through the in-app billing test double and the saved
 * settings. Each test marks products purchased in CrossInAppBilling, starts a program anew, and
 * reads the products, settings or pages the launch produced. Purchases persist in both the billing
 * double and InternalSettings, so every test that buys something calls Forget, which consumes the
 * purchase and saves the settings. Values are captured before this cleanup and asserted after it,
 * so a failed assertion does not leave a purchase behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allano.XF;
using myCalPRO;
using Plugin.InAppBilling;
using StoreKit;
using UIKit;
using Utils;
using Utils.Standard;
using Utils.Standard.Container;
using Utils.Standard.Settings;
using Utils.XF.Views;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class PurchaseTests
    {
        const string Views = "com.dranora.mycalpro.enhancedviews", Extras = "com.dranora.mycalpro.extraspack";

        /// <summary>
        /// Single throws unless the purchase service lists exactly one product with the id.
        /// </summary>
        static IInAppPurchase Product(string id) => DI.Resolve<IInAppPurchaseService>().Products.Single(p => p.Id == id);

        /// <summary>
        /// The store and the settings forget the products again.
        /// </summary>
        static void Forget(params string[] ids)
        {
            // Consumes each purchase in the billing double and drops it from the saved purchases;
            // the null check allows for settings that hold no purchases yet.
            foreach (var id in ids)
            {
                CrossInAppBilling.Current.ConsumePurchaseAsync(id, null);
                InternalSettings.InAppPurchases?.Remove(id);
            }
            // Saving makes the next launch read the cleared purchases.
            DI.Resolve<IAppSettings>().Save();
        }

        /// <summary>
        /// Returns only the buttons placed directly in the scroll view's stack.
        /// </summary>
        static List<Button> Buttons(ContentPage page) =>
            ((StackLayout)((ScrollView)page.Content).Content).Children.OfType<Button>().ToList();

        [Fact]
        public void ALockedFeatureOffersItsPurchaseOpensOnceBoughtAndTheNextLaunchKnowsIt()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // Counts how many times the gate let the action run.
            var ran = 0;

            // Unpaid: the store refuses the purchase the gate offers.
            Enhancements.EXTENDED_VIEWS(() => ran++);
            // The gate did not run the action before the purchase.
            Assert.Equal(0, ran);
            Assert.False(App.RequiresPermission(Enhancements.DND_PURCHASE));

            // The user pays in the store's sheet: the gate's purchase goes through.
            CrossInAppBilling.MarkPurchased(Views);
            Enhancements.EXTENDED_VIEWS(() => ran++);
            // Once the double reports the purchase, the same gate runs the action exactly once.
            Assert.Equal(1, ran);

            // Offline next time: the settings still know the purchase.
            CrossInAppBilling.Current.ConsumePurchaseAsync(Views, null);
            // The store forgets the purchase and the program starts again, so only the saved
            // settings can grant it.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var held = App.RequiresPermission(Enhancements.DND_PURCHASE);
            Forget(Views);

            Assert.True(held);
        }

        [Fact]
        public void EveryProductTheStoreHoldsIsRestoredAtLaunch()
        {
            CrossInAppBilling.MarkPurchased(Views);
            CrossInAppBilling.MarkPurchased(Extras);
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // Reads both what the service reports and what the settings keep, since a restore must
            // fill both.
            var bought = DI.Resolve<IInAppPurchaseService>().Products.Where(p => p.Purchased).Select(p => p.Id).ToList();
            var kept = InternalSettings.InAppPurchases.Keys.ToList();
            Forget(Views, Extras);

            // Sorted, because the order of restored products is not fixed.
            Assert.Equal(new[] { Views, Extras }, bought.OrderBy(id => id));
            Assert.Equal(new[] { Views, Extras }, kept.OrderBy(id => id));
        }

        [Fact]
        public void TheInfoPageOffersEachUnboughtProductAndThanksForAPurchase()
        {
            CrossInAppBilling.MarkPurchased(Views);
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application)).Navigation;
            var helper = DI.Resolve<IApplicationHelper>();
            // The review flag and the count of review requests are saved so the purchase's review
            // request can be measured and the flag restored.
            var canAsk = helper.CanRequestReview;
            var asked = SKStoreReviewController.ReviewsRequested;

            DI.Resolve<IPrimaryPageModel>().InfoPageAsync(true);
            // Waits for the modal info page to be pushed.
            MainPageTests.Until(() => navigation.ModalStack.Count == 1);
            var page = Assert.IsType<InfoPage>(navigation.ModalStack.Last());
            var buttons = Buttons(page);
            Assert.Equal("Try before you buy", page.Title);
            // Five offer buttons are expected with one product already bought; the bought product
            // is the one offered no button.
            Assert.Equal(5, buttons.Count);
            Assert.DoesNotContain(buttons, b => b.Text.EndsWith(Product(Views).Description));

            // The user buys the extras pack from its button.
            helper.CanRequestReview = true;
            CrossInAppBilling.MarkPurchased(Extras);
            ((IButtonController)buttons.Single(b => b.Text == "Purchase " + Product(Extras).Description)).SendClicked();
            // The thanks page replaces the info page, leaving a single modal page.
            var thanks = Assert.IsType<InfoPage>(Assert.Single(navigation.ModalStack));
            var bought = Product(Extras).Purchased;
            Forget(Views, Extras);
            helper.CanRequestReview = canAsk;

            Assert.True(bought);
            Assert.Equal("Thank You For Your Purchase", thanks.Title);
            Assert.Equal(asked + 1, SKStoreReviewController.ReviewsRequested);
        }

        [Fact]
        public void AKeptPriceShowsWhenTheStoreGivesNone()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var prices = InternalSettings.IAPPrices;
            // Saves a kept price with a value the store double cannot supply, then starts again so
            // the product reads it.
            InternalSettings.IAPPrices = new List<IAPPrice> { new IAPPrice { Id = "com.dranora.mycalpro.widgets", CurrentLocalPrice = "1,99 €" } };
            DI.Resolve<IAppSettings>().Save();

            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var price = Product("com.dranora.mycalpro.widgets").LocalizedPrice;
            // Puts back the kept prices, so later launches are not affected.
            InternalSettings.IAPPrices = prices;
            DI.Resolve<IAppSettings>().Save();

            Assert.Equal("1,99 €", price);
        }

        [Fact]
        public void ProgramBOffersItsShortcutAndReportsItHandled()
        {
            StartTests.Start(typeof(Test2.Application));
            var app = UIApplication.SharedApplication;
            bool? handled = null;

            var item = Assert.Single(app.ShortcutItems);
            // The handler's result is recorded so the test can check that the program reports the
            // shortcut as handled.
            app.Delegate.PerformActionForShortcutItem(app, item, ok => handled = ok);

            Assert.Equal("com.sampledev.mycal2.addtask", item.Type);
            Assert.True(handled);
        }

        [Fact]
        public void TheChangesShowOnceOnTheFirstLaunchOfANewVersion()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // Stores a version other than the running one, so the next launch treats itself as the
            // first launch of a new version.
            InternalSettings.CurrentVersion = "0.9";
            DI.Resolve<IAppSettings>().Save();

            var first = StartTests.Start(typeof(myCalPRO.iOS.Application)).Navigation.ModalStack;
            // The launch right after the first must show no dialog.
            var next = StartTests.Start(typeof(myCalPRO.iOS.Application)).Navigation.ModalStack;

            var dialog = Assert.IsType<GenericDialog>(Assert.Single(first));
            // The change lines sit in the scroll view that is the dialog's second child; formatted
            // text is preferred over plain Text.
            var lines = ((StackLayout)((ScrollView)((StackLayout)dialog.Content).Children[1]).Content).Children
                .OfType<Label>().Select(l => l.FormattedText?.ToString() ?? l.Text);
            Assert.Equal(DI.Resolve<IApplicationHelper>().AppName, dialog.Title);
            Assert.Contains(lines, l => l.EndsWith("Quick actions add an event or a task from the home screen"));
            Assert.Empty(next);
        }
    }
}
