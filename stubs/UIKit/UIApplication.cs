// Stands in for UIKit's application object, its delegate, quick-action shortcut items, the device,
// the screen and the keyboard notifications. UIApplication.Main creates the delegate, launches and
// activates it, then runs the queued main-thread work until none is left and returns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public delegate void UIOperationHandler(bool succeeded);

    public class UIApplication : UIResponder
    {
        public static readonly string OpenSettingsUrlString = "app-settings:";

        static UIApplication shared;
        public static UIApplication SharedApplication => shared ?? (shared = new UIApplication());

        readonly List<UIWindow> windows = new List<UIWindow>();

        public UIApplicationDelegate Delegate { get; set; }
        public UIWindow KeyWindow { get; internal set; }
        public UIWindow[] Windows => windows.ToArray();
        public UIApplicationShortcutItem[] ShortcutItems { get; set; } = new UIApplicationShortcutItem[0];
        public nint ApplicationIconBadgeNumber { get; set; }
        public bool StatusBarHidden { get; private set; }
        public UIStatusBarStyle StatusBarStyle { get; private set; }
        public UIApplicationState ApplicationState { get; private set; } = UIApplicationState.Inactive;

        internal void AddWindow(UIWindow w) { if (!windows.Contains(w)) windows.Add(w); }

        public void SetStatusBarHidden(bool hidden, UIStatusBarAnimation animation) => StatusBarHidden = hidden;
        public void SetStatusBarStyle(UIStatusBarStyle style, bool animated) => StatusBarStyle = style;

        /// No other application or web page can be opened from this host.
        public bool OpenUrl(NSUrl url) => false;

        /// Finds the delegate class registered under the name (the calling program's assembly first) and runs it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var assemblies = new[] { Assembly.GetCallingAssembly() }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Where(a => a != null).Distinct();
            foreach (var asm in assemblies)
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(t => typeof(UIApplicationDelegate).IsAssignableFrom(t)
                    && t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == delegateClassName));
                if (type != null)
                {
                    Main(args, null, type);
                    return;
                }
            }
            throw new InvalidOperationException("No application delegate is registered as " + delegateClassName);
        }

        public static void Main(string[] args, Type principalClass, Type delegateClass)
        {
            var app = SharedApplication;
            var appDelegate = (UIApplicationDelegate)Activator.CreateInstance(delegateClass);
            app.Delegate = appDelegate;
            appDelegate.FinishedLaunching(app, null);
            app.ApplicationState = UIApplicationState.Active;
            appDelegate.OnActivated(app);
            MainLoop.RunUntilIdle();
        }

        /// The user leaves the app: it goes to the background and the delegate is told.
        public void EnterBackground()
        {
            ApplicationState = UIApplicationState.Background;
            Delegate?.DidEnterBackground(this);
            MainLoop.RunUntilIdle();
        }

        /// The user comes back: the delegate is told, then the app is active again.
        public void EnterForeground()
        {
            Delegate?.WillEnterForeground(this);
            ApplicationState = UIApplicationState.Active;
            Delegate?.OnActivated(this);
            MainLoop.RunUntilIdle();
        }
    }

    public enum UIApplicationState { Active, Inactive, Background }

    public class UIApplicationDelegate : NSObject
    {
        public virtual UIWindow Window { get; set; }
        public UIWindow GetWindow() => Window;
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
        public virtual void OnActivated(UIApplication application) { }
        public virtual void DidEnterBackground(UIApplication application) { }
        public virtual void WillEnterForeground(UIApplication application) { }
        public virtual void WillTerminate(UIApplication application) { }
        public virtual void ReceiveMemoryWarning(UIApplication application) { }
        public virtual void PerformActionForShortcutItem(UIApplication application, UIApplicationShortcutItem shortcutItem, UIOperationHandler completionHandler) { }
        public virtual void UserActivityUpdated(UIApplication application, NSUserActivity userActivity) { }
        public virtual void DidFailToContinueUserActivitiy(UIApplication application, string userActivityType, NSError error) { }
        public virtual void DidRegisterUserNotificationSettings(UIApplication application, UIUserNotificationSettings notificationSettings) { }
        public virtual void FailedToRegisterForRemoteNotifications(UIApplication application, NSError error) { }
    }

    public class UIUserNotificationSettings : NSObject { }

    public enum UIApplicationShortcutIconType { Compose, Play, Pause, Add, Location, Search, Share, Prohibit, Contact, Home, MarkLocation, Favorite, Love, Cloud, Invitation, Confirmation, Mail, Message, Date, Time, CapturePhoto, CaptureVideo, Task, TaskCompleted, Alarm, Bookmark, Shuffle, Audio, Update }

    public class UIApplicationShortcutIcon : NSObject
    {
        public UIApplicationShortcutIconType? Type { get; private set; }
        public string ImageName { get; private set; }
        public static UIApplicationShortcutIcon FromType(UIApplicationShortcutIconType type) => new UIApplicationShortcutIcon { Type = type };
        public static UIApplicationShortcutIcon FromFile(string name) => new UIApplicationShortcutIcon { ImageName = name };
    }

    public class UIApplicationShortcutItem : NSObject
    {
        public UIApplicationShortcutItem(string type, string localizedTitle, string localizedSubtitle, UIApplicationShortcutIcon icon, NSDictionary userInfo)
        {
            ShortcutType = type;
            LocalizedTitle = localizedTitle;
            Icon = icon;
            UserInfo = userInfo ?? new NSDictionary();
        }
        public string ShortcutType { get; }
        public string Type => ShortcutType;
        public string LocalizedTitle { get; }
        public UIApplicationShortcutIcon Icon { get; }
        public NSDictionary UserInfo { get; }
    }

    public enum UIStatusBarAnimation { None, Fade, Slide }
    public enum UIStatusBarStyle { Default, LightContent, BlackOpaque, DarkContent = 3 }
    public enum UIUserInterfaceIdiom { Unspecified = -1, Phone, Pad }
    public enum UIDeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum UIInterfaceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeRight = 3, LandscapeLeft = 4 }
    public enum UIUserInterfaceStyle { Unspecified, Light, Dark }

    public class UIDevice : NSObject
    {
        static UIDevice current;
        public static UIDevice CurrentDevice => current ?? (current = new UIDevice());

        public UIUserInterfaceIdiom UserInterfaceIdiom { get; set; } = UIUserInterfaceIdiom.Phone;
        public UIDeviceOrientation Orientation { get; set; } = UIDeviceOrientation.Portrait;
        public string SystemVersion { get; set; } = "14.0";

        /// True when SystemVersion is at least major.minor.
        public bool CheckSystemVersion(int major, int minor)
        {
            var v = Version.Parse(SystemVersion.Contains('.') ? SystemVersion : SystemVersion + ".0");
            return v.Major > major || (v.Major == major && v.Minor >= minor);
        }
    }

    public class UIScreen : NSObject
    {
        static UIScreen main;
        public static UIScreen MainScreen => main ?? (main = new UIScreen());
        public CGRect Bounds { get; set; } = new CGRect(0, 0, 375, 812);
        public nfloat Scale { get; set; } = 2;
    }

    public class UIKeyboardEventArgs : EventArgs
    {
        public UIKeyboardEventArgs(NSNotification notification) { Notification = notification; FrameEnd = UIKeyboard.postingFrame; }
        public NSNotification Notification { get; }
        public CGRect FrameEnd { get; }
    }

    /// The on-screen keyboard's notification, posted through the default notification centre.
    public static class UIKeyboard
    {
        public static readonly NSString DidShowNotification = new NSString("UIKeyboardDidShowNotification");

        [ThreadStatic] internal static CGRect postingFrame;

        /// The keyboard has come up with the given frame: DidShow observers are told.
        public static void PostDidShow(CGRect frameEnd)
        {
            postingFrame = frameEnd;
            try { NSNotificationCenter.DefaultCenter.PostNotificationName(DidShowNotification.ToString(), null); }
            finally { postingFrame = CGRect.Empty; }
        }

        public static class Notifications
        {
            public static NSObject ObserveDidShow(EventHandler<UIKeyboardEventArgs> handler) =>
                NSNotificationCenter.DefaultCenter.AddObserver(DidShowNotification, n => handler(null, new UIKeyboardEventArgs(n)));
        }
    }
}
