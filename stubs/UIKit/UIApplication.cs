// Stands in for UIKit's application object, its delegate, quick-action shortcut items, the device,
// the screen and the keyboard event arguments. UIApplication.Main creates the delegate, launches and
// activates it, then runs the queued main-thread work until none is left and returns. For tests, the
// application can be sent to the background and back, warned of low memory and terminated: the
// delegate hears of each as it does on iOS.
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
        public UIApplicationState ApplicationState { get; private set; } = UIApplicationState.Inactive;

        internal void AddWindow(UIWindow w) { if (!windows.Contains(w)) windows.Add(w); }

        /// There is no status bar on this host: these do nothing.
        public void SetStatusBarHidden(bool hidden, UIStatusBarAnimation animation) { }
        public void SetStatusBarStyle(UIStatusBarStyle style, bool animated) { }

        /// No other application or web page can be opened from this host: a URL asked for is only
        /// kept, in OpenedUrls (for tests).
        public List<NSUrl> OpenedUrls { get; } = new List<NSUrl>();
        public bool OpenUrl(NSUrl url) { OpenedUrls.Add(url); return false; }
        public bool CanOpenUrl(NSUrl url) => false;

        /// Finds the delegate class registered under the name (the calling program's assembly first) and runs it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var assemblies = new[] { Assembly.GetCallingAssembly() }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Where(a => a != null).Distinct();
            foreach (var asm in assemblies)
            {
                var type = asm.GetTypes().FirstOrDefault(t => typeof(UIApplicationDelegate).IsAssignableFrom(t)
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
            System.Threading.SynchronizationContext.SetSynchronizationContext(MainLoop.Context);
            var appDelegate = (UIApplicationDelegate)Activator.CreateInstance(delegateClass);
            app.Delegate = appDelegate;
            appDelegate.FinishedLaunching(app, null);
            app.ApplicationState = UIApplicationState.Active;
            appDelegate.OnActivated(app);
            MainLoop.RunUntilIdle();
        }

        /// For tests (the user leaves the app): it goes to the background, then the queued main-thread work runs.
        public void EnterBackground()
        {
            ApplicationState = UIApplicationState.Background;
            Delegate.DidEnterBackground(this);
            MainLoop.RunUntilIdle();
        }

        /// For tests (the user returns): the app comes to the foreground and becomes active, then the queued work runs.
        public void EnterForeground()
        {
            ApplicationState = UIApplicationState.Inactive;
            Delegate.WillEnterForeground(this);
            ApplicationState = UIApplicationState.Active;
            Delegate.OnActivated(this);
            MainLoop.RunUntilIdle();
        }

        /// For tests: the host is short of memory.
        public void ReceiveMemoryWarning() => Delegate.ReceiveMemoryWarning(this);

        /// For tests: the host ends the app.
        public void Terminate() => Delegate.WillTerminate(this);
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

    public enum UIApplicationShortcutIconType { Date = 18, Task = 22 }

    /// Nothing shows the icon here: it is handed on only.
    public class UIApplicationShortcutIcon : NSObject
    {
        public static UIApplicationShortcutIcon FromType(UIApplicationShortcutIconType type) => new UIApplicationShortcutIcon();
        public static UIApplicationShortcutIcon FromTemplateImageName(string templateImageName) => new UIApplicationShortcutIcon();
    }

    public class UIApplicationShortcutItem : NSObject
    {
        public UIApplicationShortcutItem(string type, string localizedTitle, string localizedSubtitle, UIApplicationShortcutIcon icon, NSDictionary userInfo)
        {
            Type = type;
        }
        public string Type { get; }
    }

    public enum UIStatusBarAnimation { Slide = 2 }
    public enum UIStatusBarStyle { Default, LightContent }
    public enum UIUserInterfaceIdiom { Phone, Pad }
    public enum UIDeviceOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
    public enum UIInterfaceOrientation { Portrait = 1, PortraitUpsideDown }
    public enum UIUserInterfaceStyle { Light = 1, Dark }

    public class UIDevice : NSObject
    {
        static UIDevice current;
        public static UIDevice CurrentDevice => current ?? (current = new UIDevice());

        public UIUserInterfaceIdiom UserInterfaceIdiom => UIUserInterfaceIdiom.Phone;
        public UIDeviceOrientation Orientation => UIDeviceOrientation.Portrait;

        /// The version of the operating system the host runs on (NSProcessInfo's).
        public string SystemVersion
        {
            get
            {
                var v = NSProcessInfo.ProcessInfo.OperatingSystemVersion;
                return v.Major + "." + v.Minor;
            }
        }

        public bool CheckSystemVersion(int major, int minor) =>
            NSProcessInfo.ProcessInfo.IsOperatingSystemAtLeastVersion(new NSOperatingSystemVersion(major, minor, 0));
    }

    public class UIScreen : NSObject
    {
        static UIScreen main;
        public static UIScreen MainScreen => main ?? (main = new UIScreen());
        public CGRect Bounds => new CGRect(0, 0, 375, 812);
        public nfloat Scale => 2;
    }

    public class UIKeyboardEventArgs : EventArgs
    {
    }
}
