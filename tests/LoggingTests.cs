using System;
using System.IO;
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
            InternalSettings.LogLevel = PublicLogLevel.Debug;
            DI.Resolve<IAppSettings>().Save();

            // The next launch loads the setting, then builds the main page's model, which logs.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var internalLog = DI.Resolve<IInternalLog>();
            var text = internalLog.FileReadAllText(Path.Combine(internalLog.LogPath, "log.txt"));
            InternalSettings.LogLevel = level;
            DI.Resolve<IAppSettings>().Save();

            Assert.Contains("DEBUG Primary model constructed", text);
        }

        [Fact]
        public void ACrashWrittenByOneLaunchIsOfferedForMailingByTheNext()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var before = DateTime.Now;
            myCalPRO.iOS.Application.WriteExceptionLog(new InvalidOperationException("Crash in test"));

            // The next launch reads the error log back and starts a new, empty one.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var helper = DI.Resolve<IiOSApplicationHelper>();

            Assert.True(helper.PreviousCrash);
            Assert.Contains("Crash in test", Log.ErrorOnPreviousRun);
            Assert.True(helper.LastCrash >= before);
            var alert = Assert.IsType<UIAlertController>(Dialogue.PresentingVC);
            Assert.Equal(Localized.SendingCrashLog, alert.Title);
        }
    }
}
