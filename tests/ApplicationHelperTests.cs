/*
 * Starts the app on this host and checks three services resolved from DI. It checks that a
 * question mail's subject carries the bundle's name and short version, that a store review is
 * requested only once across two starts, and that the install date comes back unchanged after a
 * restart. Each test calls StartTests.Start before resolving anything, and the later tests call it
 * again to act as a new launch.
 */
using System;
using System.Threading.Tasks;
using Foundation;
using MessageUI;
using StoreKit;
using UIKit;
using Utils;
using Utils.Standard.Container;
using Utils.XF.Services;
using Xunit;

namespace Tests
{
    public class ApplicationHelperTests
    {
        [Fact]
        public void AQuestionMailShowsTheAppsNameAndVersion()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var bundle = NSBundle.MainBundle.InfoDictionary;

            // Mail is turned on only around the call and turned off again before any assertion, so
            // a failing assertion cannot leave it on for later tests.
            MFMailComposeViewController.CanSendMail = true;
            DI.Resolve<IApplicationHelper>().SendQuestionEmail("Question: ");
            MFMailComposeViewController.CanSendMail = false;

            var root = UIApplication.SharedApplication.KeyWindow.RootViewController;
            var composer = Assert.IsType<MFMailComposeViewController>(root.PresentedViewController);
            // Dismissing first clears the root's PresentedViewController, so a later presentation
            // from the same root is not refused as one already shown.
            root.DismissViewController(false, null);
            Assert.StartsWith("Question: " + bundle["CFBundleName"], composer.Subject);
            Assert.Contains(bundle["CFBundleShortVersionString"].ToString(), composer.Subject);
        }

        [Fact]
        public async Task AReviewIsAskedForOnceEvenAfterARestart()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // The count is read first so that only this test's requests are counted: two requests
            // across a restart must add exactly one.
            var asked = SKStoreReviewController.ReviewsRequested;

            DI.Resolve<IApplicationHelper>().CanRequestReview = true;
            await DI.Resolve<IInAppReviewService>().RequestReviewAsync("test");
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            await DI.Resolve<IInAppReviewService>().RequestReviewAsync("test");

            Assert.Equal(asked + 1, SKStoreReviewController.ReviewsRequested);
        }

        [Fact]
        public void TheInstallDateIsTheFirstRunsAcrossStarts()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var installed = DI.Resolve<IApplicationHelper>().InstallDate;

            // A new process holds nothing in memory: the date comes back from the store.
            InternalSettings.InstallDate = 0;
            StartTests.Start(typeof(myCalPRO.iOS.Application));

            Assert.Equal(installed, DI.Resolve<IApplicationHelper>().InstallDate);
            // The date can be no earlier than this process's start, so it was set during this run
            // of the tests.
            Assert.True(installed >= System.Diagnostics.Process.GetCurrentProcess().StartTime);
        }
    }
}
