/*
 * Declares iOS-only application services on top of IApplicationHelper, such as rotation callbacks,
 * converting a rect to absolute coordinates, memory-warning counts, crash detection, a splash
 * window, and the build configuration.
 */
using System;
using CoreGraphics;
using UIKit;


namespace Utils
{
    /// <summary>
    /// Distinguishes debug, TestFlight and App Store builds.
    /// </summary>
    public enum AppConfiguration
    {
        Debug,
        TestFlight,
        AppStore,
    }

    public interface IiOSApplicationHelper : IApplicationHelper
    {
        void RegisterForRotationNotifications(Action action);

        CGRect RectToAbsoluteRect(CGRect rect, UIView view);

        int MemoryWarnings { get; set; }
        bool CheckForPreviousCrash(Action finishLoading);
        bool PreviousCrash { get; }

        UIWindow ShowSplash(Foundation.NSObject owner);
        AppConfiguration AppConfiguration { get; }
    }
}
