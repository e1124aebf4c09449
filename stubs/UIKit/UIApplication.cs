// Stands in for UIKit's application object, its delegate, quick-action shortcut items, the device and
// the screen. UIApplication.Main creates the delegate, launches and activates it, then runs the queued
// main-thread work until none is left and returns.
using System;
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

        readonly System.Collections.Generic.List<UIWindow> windows = new System.Collections.Generic.List<UIWindow>();

        public UIApplicationDelegate Delegate { get; set; }
        public UIWindow KeyWindow { get; internal set; }
        public UIWindow[] Windows => windows.ToArray();
        public UIApplicationShortcutItem[] ShortcutItems { get; set; } = new UIApplicationShortcutItem[0];
        public nint ApplicationIconBadgeNumber { get; set; }
        public bool StatusBarHidden { get; set; }
        public UIStatusBarStyle StatusBarStyle { get; set; }
        public UIApplicationState ApplicationState { get; internal set; } = UIApplicationState.Inactive;

        internal void AddWindow(UIWindow w) { if (!windows.Contains(w)) windows.Add(w); }

        public void SetStatusBarHidden(bool hidden, UIStatusBarAnimation animation) => StatusBarHidden = hidden;
        public void SetStatusBarStyle(UIStatusBarStyle style, bool animated) => StatusBarStyle = style;

        /// No other application can be opened on this host.
        public bool OpenUrl(NSUrl url) => false;
        public bool CanOpenUrl(NSUrl url) => false;

        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            Type type = null;
            var assemblies = new[] { Assembly.GetEntryAssembly() }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Where(a => a != null).Distinct();
            foreach (var asm in assemblies)
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                type = types.FirstOrDefault(t => typeof(UIApplicationDelegate).IsAssignableFrom(t)
                    && t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == delegateClassName));
                if (type != null)
                    break;
            }
            if (type == null)
                throw new InvalidOperationException("No application delegate registered as " + delegateClassName);
            Main(args, (Type)null, type);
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

    }

    public enum UIApplicationState { Active, Inactive, Background }

    public class UIApplicationDelegate : NSObject
    {
        public virtual UIWindow Window { get; set; }
        public UIWindow GetWindow() => Window;
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
        public virtual void OnActivated(UIApplication application) { }
        public virtual void OnResignActivation(UIApplication application) { }
        public virtual void DidEnterBackground(UIApplication application) { }
        public virtual void WillEnterForeground(UIApplication application) { }
        public virtual void WillTerminate(UIApplication application) { }
        public virtual void ReceiveMemoryWarning(UIApplication application) { }
        public virtual void PerformActionForShortcutItem(UIApplication application, UIApplicationShortcutItem shortcutItem, UIOperationHandler completionHandler) { completionHandler?.Invoke(false); }
        public virtual void UserActivityUpdated(UIApplication application, NSUserActivity userActivity) { }
        public virtual void DidFailToContinueUserActivitiy(UIApplication application, string userActivityType, NSError error) { }
        public virtual void DidRegisterUserNotificationSettings(UIApplication application, UIUserNotificationSettings notificationSettings) { }
        public virtual void FailedToRegisterForRemoteNotifications(UIApplication application, NSError error) { }
        public virtual bool OpenUrl(UIApplication app, NSUrl url, NSDictionary options) => false;
    }

    public class UIUserNotificationSettings : NSObject { }

    public enum UIApplicationShortcutIconType { Compose, Play, Pause, Add, Location, Search, Share, Prohibit, Contact, Home, MarkLocation, Favorite, Love, Cloud, Invitation, Confirmation, Mail, Message, Date, Time, CapturePhoto, CaptureVideo, Task, TaskCompleted, Alarm, Bookmark, Shuffle, Audio, Update }

    public class UIApplicationShortcutIcon : NSObject
    {
        public UIApplicationShortcutIconType? Type { get; private set; }
        public string TemplateImageName { get; private set; }
        public static UIApplicationShortcutIcon FromType(UIApplicationShortcutIconType type) => new UIApplicationShortcutIcon { Type = type };
        public static UIApplicationShortcutIcon FromTemplateImageName(string name) => new UIApplicationShortcutIcon { TemplateImageName = name };
        public static UIApplicationShortcutIcon FromFile(string name) => new UIApplicationShortcutIcon { TemplateImageName = name };
    }

    public class UIApplicationShortcutItem : NSObject
    {
        public UIApplicationShortcutItem(string type, string localizedTitle) : this(type, localizedTitle, null, null, null) { }
        public UIApplicationShortcutItem(string type, string localizedTitle, string localizedSubtitle, UIApplicationShortcutIcon icon, NSDictionary userInfo)
        {
            ShortcutType = type;
            LocalizedTitle = localizedTitle;
            LocalizedSubtitle = localizedSubtitle;
            Icon = icon;
            UserInfo = userInfo ?? new NSDictionary();
        }
        public string ShortcutType { get; }
        public string LocalizedTitle { get; }
        public string LocalizedSubtitle { get; }
        public UIApplicationShortcutIcon Icon { get; }
        public NSDictionary UserInfo { get; }
    }

    public enum UIStatusBarAnimation { None, Fade, Slide }
    public enum UIStatusBarStyle { Default, LightContent, BlackOpaque, DarkContent = 3 }
    public enum UIUserInterfaceIdiom { Unspecified = -1, Phone, Pad, TV, CarPlay, Mac = 5 }
    public enum UIDeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum UIInterfaceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeRight = 3, LandscapeLeft = 4 }
    public enum UIUserInterfaceStyle { Unspecified, Light, Dark }

    public class UIDevice : NSObject
    {
        static UIDevice current;
        public static UIDevice CurrentDevice => current ?? (current = new UIDevice());

        public UIUserInterfaceIdiom UserInterfaceIdiom { get; set; } = UIUserInterfaceIdiom.Phone;
        public UIDeviceOrientation Orientation { get; set; } = UIDeviceOrientation.Portrait;
        public string SystemName => "iOS";
        public string SystemVersion { get; set; } = "14.0";
        public string Model => UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? "iPad" : "iPhone";
        public string Name => Model;

        /// Compares with SystemVersion.
        public bool CheckSystemVersion(int major, int minor)
        {
            var parts = SystemVersion.Split('.');
            int ma = int.Parse(parts[0]), mi = parts.Length > 1 ? int.Parse(parts[1]) : 0;
            return ma > major || (ma == major && mi >= minor);
        }
    }

    public class UIScreen : NSObject
    {
        static UIScreen main;
        public static UIScreen MainScreen => main ?? (main = new UIScreen());
        public CGRect Bounds { get; set; } = new CGRect(0, 0, 375, 812);
        public CGRect ApplicationFrame => Bounds;
        public nfloat Scale { get; set; } = 2;
        public nfloat NativeScale => Scale;
    }
}

namespace UIKit
{
    public class UIKeyboardEventArgs : EventArgs
    {
        public UIKeyboardEventArgs(NSNotification notification)
        {
            Notification = notification;
            FrameBegin = UIKeyboard.postingBegin;
            FrameEnd = UIKeyboard.postingEnd;
        }
        public NSNotification Notification { get; }
        public CGRect FrameBegin { get; }
        public CGRect FrameEnd { get; }
        public double AnimationDuration => (Notification?.UserInfo?[UIKeyboard.AnimationDurationUserInfoKey] as NSNumber)?.DoubleValue ?? 0;
    }

    /// The on-screen keyboard's notifications, posted through the default notification centre.
    public static class UIKeyboard
    {
        public static readonly NSString WillShowNotification = new NSString("UIKeyboardWillShowNotification");
        public static readonly NSString DidShowNotification = new NSString("UIKeyboardDidShowNotification");
        public static readonly NSString WillHideNotification = new NSString("UIKeyboardWillHideNotification");
        public static readonly NSString DidHideNotification = new NSString("UIKeyboardDidHideNotification");
        public static readonly NSString AnimationDurationUserInfoKey = new NSString("UIKeyboardAnimationDurationUserInfoKey");

        [ThreadStatic] internal static CGRect postingBegin, postingEnd;

        /// Posts a keyboard notification; its observers see the begin and end frames given.
        public static void Post(NSString name, CGRect frameBegin, CGRect frameEnd, double duration = 0.25)
        {
            var info = new NSMutableDictionary();
            info[AnimationDurationUserInfoKey] = new NSNumber(duration);
            postingBegin = frameBegin;
            postingEnd = frameEnd;
            try { NSNotificationCenter.DefaultCenter.PostNotificationName(name.ToString(), null, info); }
            finally { postingBegin = postingEnd = CGRect.Empty; }
        }

        public static class Notifications
        {
            static NSObject Observe(NSString name, EventHandler<UIKeyboardEventArgs> handler) =>
                NSNotificationCenter.DefaultCenter.AddObserver(name, n => handler(null, new UIKeyboardEventArgs(n)));
            public static NSObject ObserveWillShow(EventHandler<UIKeyboardEventArgs> handler) => Observe(WillShowNotification, handler);
            public static NSObject ObserveDidShow(EventHandler<UIKeyboardEventArgs> handler) => Observe(DidShowNotification, handler);
            public static NSObject ObserveWillHide(EventHandler<UIKeyboardEventArgs> handler) => Observe(WillHideNotification, handler);
            public static NSObject ObserveDidHide(EventHandler<UIKeyboardEventArgs> handler) => Observe(DidHideNotification, handler);
        }
    }
}
