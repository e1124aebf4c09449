/*
 * Builds and shows alerts that tell the user access to the calendar, address book, reminders or
 * photos was refused, and alerts that ask whether to send a crash log. Each access-denied alert
 * picks iPad or iPhone wording with the app name filled in. Its single Ok button opens the app's
 * page in the Settings app. Every method ends by passing the built alert to
 * PresentAlertController.
 */
using System;
using LordeZo;
using UIKit;

namespace Utils
{
    public static partial class Alerts
    {
        [iOS.InsertLineNumbers]
        public static void CalendarAccessRequired()
        {
            // The app name from the shared configuration is filled into the localized message.
            string name = Utils.XF.Configuration.Shared.AppName;

            UIDevice device = UIDevice.CurrentDevice;
            string message;

            // iPad and iPhone each ask for their own wording; the translations give one for both.
            if (device.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad)
            {
                message = Localized.CalendarAccessDeniedeIPadEnable(name);
            }
            else
            {
                message = Localized.CalendarAccessDeniediPhoneEnable(name);
            }

            UIAlertController alert = UIAlertController.Create(Localized.CalendarAccessDenied, message,
                UIAlertControllerStyle.Alert);

            // Ok is the only action, so leaving this alert always opens the app's page in
            // Settings, where the user can grant calendar access.
            Action<UIAlertAction> actionOk = _ =>
            {
                //Send user to settings:
                string settingsString = UIApplication.OpenSettingsUrlString;
                var url = new Foundation.NSUrl(settingsString);
                UIApplication.SharedApplication.OpenUrl(url);
            };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void AddressBookAccessRequired()
        {
            string name = Utils.XF.Configuration.Shared.AppName;

            UIDevice device = UIDevice.CurrentDevice;

            string message;

            // Same device split as for the calendar: an iPad gets the iPad wording, anything else
            // the iPhone wording.
            if (device.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad)
            {
                message = Localized.AddressBookAccessDeniedeIPadEnable(name);
            }
            else
            {
                message = Localized.AddressBookAccessDeniediPhoneEnable(name);
            }

            UIAlertController alert = UIAlertController.Create(Localized.AddressBookAccessDenied, message,
                UIAlertControllerStyle.Alert);

            // As with the calendar alert, the sole Ok action sends the user to the app's Settings
            // page.
            Action<UIAlertAction> actionOk = _ =>
            {
                //Send user to settings:
                string settingsString = UIApplication.OpenSettingsUrlString;
                var url = new Foundation.NSUrl(settingsString);
                UIApplication.SharedApplication.OpenUrl(url);
            };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void AddressBookRestricted()
        {
            // A restricted address book gets fixed text with no app name and no Settings link,
            // because Ok's action is empty and only closes the alert.
            UIAlertController alert = UIAlertController.Create(Localized.AddressBookAccessRestricted,
                Localized.AddressBookUsage, UIAlertControllerStyle.Alert);

            Action<UIAlertAction> actionOk = _ => { };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void ReminderAccessRequired()
        {
            string name = Utils.XF.Configuration.Shared.AppName;

            UIDevice device = UIDevice.CurrentDevice;

            string message;

            // iPad wording on an iPad, iPhone wording on any other idiom.
            if (device.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad)
            {
                message = Localized.RemindersAccessDeniedeIPadEnable(name);
            }
            else
            {
                message = Localized.RemindersAccessDeniediPhoneEnable(name);
            }

            UIAlertController alert = UIAlertController.Create(Localized.RemindersAccessDenied, message,
                UIAlertControllerStyle.Alert);

            // The Ok button opens the app's page in Settings so reminder access can be switched
            // on.
            Action<UIAlertAction> actionOk = _ =>
            {
                //Send user to settings:
                string settingsString = UIApplication.OpenSettingsUrlString;
                var url = new Foundation.NSUrl(settingsString);
                UIApplication.SharedApplication.OpenUrl(url);
            };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void EmailEnhancedCrashLog(Action finishLoading)
        {
            string name = Utils.XF.Configuration.Shared.AppName;

            UIAlertController alert = UIAlertController.Create(Localized.SendingCrashLog, Localized.SendErrorAnonymously(name),
                UIAlertControllerStyle.Alert);

            // With no MailToNonAnonymous set, there is no sending choice at all: Ok only ends the
            // loading state and nothing is sent.
            if (Utils.XF.Configuration.Shared.MailToNonAnonymous == null)
            {
                Action<UIAlertAction> actionOk = _ => finishLoading();

                alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));
            }
            else
            {
                // The non-anonymous button sends the log with the device it came from, the
                // Anonymously button without it; both then end the loading state.
                Action<UIAlertAction> actionOk = _ => { OtherHelpers.EmailCrashLog(); finishLoading(); };

                alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.OkNonAnonymously, UIAlertActionStyle.Default, actionOk));

                // finishLoading is handed to AnonymouslyEmailCrashLog rather than called here.
                Action<UIAlertAction> actionAnonymously = _ => AnonymouslyEmailCrashLog(finishLoading);

                alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Anonymously, UIAlertActionStyle.Default, actionAnonymously));
            }

            // Cancel also ends the loading state, so a caller waiting on finishLoading is released
            // even when nothing is sent.
            Action<UIAlertAction> actionCancel = _ => finishLoading();

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Cancel, UIAlertActionStyle.Cancel, actionCancel));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void EmailCrashLog()
        {
            // Unlike EmailEnhancedCrashLog, this always offers both send choices whatever
            // MailToNonAnonymous holds, and it takes no callback to run afterwards.
            string name = Utils.XF.Configuration.Shared.AppName;

            UIAlertController alert = UIAlertController.Create(Localized.SendingCrashLog,
                Localized.SendErrorAnonymously(name), UIAlertControllerStyle.Alert);

            Action<UIAlertAction> actionOk = _ =>
            {
                OtherHelpers.EmailCrashLog();
            };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.OkNonAnonymously, UIAlertActionStyle.Default, actionOk));

            // The anonymous choice goes straight to OtherHelpers.AnonymouslyEmailCrashLog.
            Action<UIAlertAction> actionAnonymously = _ => OtherHelpers.AnonymouslyEmailCrashLog();

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Anonymously, UIAlertActionStyle.Default, actionAnonymously));

            // Cancel only closes the alert.
            Action<UIAlertAction> actionCancel = _ => { };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Cancel, UIAlertActionStyle.Cancel, actionCancel));

            PresentAlertController(alert);
        }

        [iOS.InsertLineNumbers]
        public static void PhotoAccessRequired()
        {
            string name = Utils.XF.Configuration.Shared.AppName;

            UIDevice device = UIDevice.CurrentDevice;
            string message;

            // iPad wording on an iPad, iPhone wording otherwise.
            if (device.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad)
            {
                message = Localized.PhotoAccessDeniedeIPadEnable(name);
            }
            else
            {
                message = Localized.PhotoAccessDeniediPhoneEnable(name);
            }

            UIAlertController alert = UIAlertController.Create(Localized.PhotoAccessDenied, message,
                       UIAlertControllerStyle.Alert);

            // Ok opens the app's page in Settings, where photo access can be granted.
            Action<UIAlertAction> actionOk = _ =>
            {
                //Send user to settings:
                string settingsString = UIApplication.OpenSettingsUrlString;
                var url = new Foundation.NSUrl(settingsString);
                UIApplication.SharedApplication.OpenUrl(url);
            };

            alert.AddAction(UIAlertAction.Create(Utils.XF.Localized.Ok, UIAlertActionStyle.Default, actionOk));

            PresentAlertController(alert);
        }

    }
}
