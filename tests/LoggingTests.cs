/*
 * Tests check that log settings and crash logs carry from one launch to the next. One test saves
 * debug logging and relaunches to find the primary model's debug line in the log file. The others
 * write an exception log, relaunch, and check that the crash is reported, offered in an alert and,
 * when chosen, mailed with or without the device line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MessageUI;
using UIKit;
using Utils;
using Utils.Standard.Container;
using Utils.Standard.Settings;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        [Fact]
        public void APageModelsDebugLineIsReadBackFromTheLogFileOnceDebugLoggingIsChosen()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var level = InternalSettings.LogLevel;
            // Saved so that the next launch loads debug logging before the page model is built.
            InternalSettings.LogLevel = PublicLogLevel.Debug;
            DI.Resolve<IAppSettings>().Save();

            // The next launch loads the setting, then builds the main page's model, which logs.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var internalLog = DI.Resolve<IInternalLog>();
            var text = internalLog.FileReadAllText(Path.Combine(internalLog.LogPath, "log.txt"));
            // Restored and saved so later tests log at the level they found.
            InternalSettings.LogLevel = level;
            DI.Resolve<IAppSettings>().Save();

            Assert.Contains("DEBUG Primary model constructed", text);
        }

        [Fact]
        public void ACrashWrittenByOneLaunchIsOfferedForMailingByTheNext()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // Taken before the crash is written, so the crash time read back must not be earlier.
            var before = DateTime.Now;
            myCalPRO.iOS.Application.WriteExceptionLog(new InvalidOperationException("Crash in test"));

            // The next launch reads the error log back and starts a new, empty one.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var helper = DI.Resolve<IiOSApplicationHelper>();

            // The relaunch flags the previous crash and keeps its text.
            Assert.True(helper.PreviousCrash);
            Assert.Contains("Crash in test", Log.ErrorOnPreviousRun);
            Assert.True(helper.LastCrash >= before);
            var alert = Assert.IsType<UIAlertController>(Dialogue.PresentingVC);
            // The crash alert is presented at launch.
            Assert.Equal(Localized.SendingCrashLog, alert.Title);
        }

        [Fact]
        public void TheOfferedCrashLogIsMailedWithTheDeviceOnlyWhenNotSentAnonymously()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // A non-anonymous address and mail being available are needed for the alert's choices
            // to open a mail composer.
            Utils.XF.Configuration.Shared.MailToNonAnonymous = "support@example.com";
            MFMailComposeViewController.CanSendMail = true;
            var bodies = new List<string>();
            // The non-anonymous choice comes first, so bodies[0] is non-anonymous and bodies[1]
            // anonymous.
            foreach (var choice in new[] { Utils.XF.Localized.OkNonAnonymously, Utils.XF.Localized.Anonymously })
            {
                // Each round writes a crash again, since each launch takes the previous log and
                // starts a new one.
                myCalPRO.iOS.Application.WriteExceptionLog(new InvalidOperationException("Crash in test"));
                StartTests.Start(typeof(myCalPRO.iOS.Application));
                ((UIAlertController)Dialogue.PresentingVC).Actions.Single(a => a.Title == choice).Tap();
                // Null when no mail composer was presented.
                bodies.Add((Dialogue.PresentingVC as MFMailComposeViewController)?.Body);
                Dialogue.Dismiss();
            }
            // Restored so later tests see no address and no mail.
            Utils.XF.Configuration.Shared.MailToNonAnonymous = null;
            MFMailComposeViewController.CanSendMail = false;

            // Only the non-anonymous body carries the device line; the anonymous one still carries
            // the crash text.
            Assert.Contains("<p>Device: ", bodies[0]);
            Assert.Contains("Crash in test", bodies[1]);
            Assert.DoesNotContain("<p>Device: ", bodies[1]);
        }
    }
}
