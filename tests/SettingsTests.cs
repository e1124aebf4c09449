/*
 * Checks that settings written by Save come back after a reload. The general settings test changes
 * values, saves them, clears them and then calls Load. The calendar test instead restarts the app,
 * then restores the saved flag so later runs start from false.
 */
using System;
using Utils;
using Utils.Standard.Container;
using Utils.Standard.Settings;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ASavedSettingIsReadBackByTheNextLoad()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var settings = DI.Resolve<IAppSettings>();
            var crash = new DateTime(2026, 12, 1, 8, 30, 0);

            InternalSettings.LastCrash = crash;
            InternalSettings.RecentEmailAddresses = new System.Collections.Generic.List<string> { "a@b.c" };
            settings.Save();
            // Clearing both values means the assertions pass only if Load restores them.
            InternalSettings.LastCrash = default;
            InternalSettings.RecentEmailAddresses = null;
            settings.Load();

            Assert.Equal(crash, InternalSettings.LastCrash);
            Assert.Equal(new[] { "a@b.c" }, InternalSettings.RecentEmailAddresses);
        }

        [Fact]
        public void CalendarSettingsSavedAreReadBackAtTheNextStart()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var settings = (Calendar.CalendarSettings)DI.Resolve<Calendar.Standard.Contracts.ICalendarSettings>();

            settings.EarlierStartTime = true;
            settings.Save();
            settings.EarlierStartTime = false;
            // A full restart, rather than a Load call, means the value must be read back during
            // startup.
            StartTests.Start(typeof(myCalPRO.iOS.Application));

            var loaded = Calendar.Standard.InternalCalendarSettings.Instance;
            Assert.True(loaded.EarlierStartTime);
            // Saving false again leaves the stored setting as it was before the test.
            loaded.EarlierStartTime = false;
            loaded.Save();
        }
    }
}
