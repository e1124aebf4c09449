/*
 * Extends the shared calendar settings with an iOS singleton that also keeps the app icon badge
 * current. Save persists through the base class and then recomputes the badge. The badge is only
 * recomputed while the app is in the background.
 */
using Calendar.Standard;
using Calendar.Standard.Contracts;
using System;
using System.Linq;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
    public class CalendarSettings : InternalCalendarSettings, ICalendarSettings
    {
        private static readonly CalendarSettings _instance = new CalendarSettings();
        private Utils.IApplicationHelper _applicationhelper;

        /// <summary>
        /// Reads the saved settings back.
        /// </summary>
        public static new void Setup()
        {
            InternalCalendarSettings.Setup();
        }

        /// <summary>
        /// Stores the settings, then refreshes the badge.
        /// </summary>
        public new void Save()
        {
            base.Save();
            SaveSettings();
        }

        public static void SaveSettings()
        {
            SetupApplicationBadge();
        }

        /// <summary>
        /// Example: in JustActiveEvents mode with 3 events not yet started, 2 active events
        /// counted, 1 overdue reminder and 4 reminders today, the badge is 3 + 2 + 1 + 4 = 10.
        /// </summary>
        public static void SetupApplicationBadge()
        {
            if (!AppHelper.AppIsInBackground())
            {
                return;
            }
            // In any other mode the badge starts from the Inactive value.
            var badge = Instance.Inactive;
            if (Instance.BadgeMode == iOSBadgeMode.JustActiveEvents)
            {
                badge = Instance.NotStartedEvents.Count();
                if (Instance.BadgeCountActiveEvents)
                {
                    badge += Instance.ActiveEvents.Count();
                }
            }

            badge = badge + Instance.OverdueReminder + Instance.RemindersToday;

            UIApplication.SharedApplication.ApplicationIconBadgeNumber = badge;
        }
    }
}
