using System;
using LordeZo.Enums;
using Foundation;
using UIKit;

namespace LordeZo.Helpers
{
    public class AppHelper : IAppHelper
    {
        /// <summary>
        /// True when the text holds a web address (http://, https:// or www.).
        /// </summary>
        public bool StringContainsLinks(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text, @"(https?://|www\.)\S+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Choose to HIDE the status bar or SHOW it
        /// </summary>
        /// <param name="hide">If set to <c>true</c> hide.</param>
        public void HideStatusBar(bool hide)
        {
            // The slide animation applies both when hiding and when showing.
            UIApplication.SharedApplication.SetStatusBarHidden(hide, UIStatusBarAnimation.Slide);
        }

        /// <summary>
        /// If supported, set the status bar background color
        /// It can be translucent so every color, even White, will allow showing status bar information
        /// </summary>
        /// <param name="color">Color.</param>
        public void SetStatusBarColor(RGBA color)
        {
            // The statusBar key is read only after checking the shared application responds to it,
            // so on systems without it the call does nothing and no colour is applied.
            if (UIApplication.SharedApplication.RespondsToSelector(new ObjCRuntime.Selector("statusBar")))
            {
                // The as cast yields null if the value is not a UIView, and the next line would
                // then throw.
                UIView statusBar = UIApplication.SharedApplication.ValueForKey(new NSString("statusBar")) as UIView;
                statusBar.BackgroundColor = color.ToUIColor();
            }
        }

        /// <summary>
        /// Status bar light — white text, will appear light on Black background
        /// Status bar NOT light — black text, will appear dark on White background
        /// </summary>
        /// <param name="light">If set to <c>true</c> light.</param>
        public void SetStatusBarTintLight(bool light)
        {
            // LightContent gives white text for dark backgrounds, Default gives dark text; the
            // change is applied without animation.
            UIApplication.SharedApplication.SetStatusBarStyle(light ? UIStatusBarStyle.LightContent : UIStatusBarStyle.Default, false);
        }

        /// <summary>
        /// Returns the App Version
        /// </summary>
        public string Version
        {
            get
            {
                // CFBundleVersion is the build number, distinct from the short version string read
                // below; the indexer returns null if the key is absent, so ToString would throw.
                return NSBundle.MainBundle.InfoDictionary["CFBundleVersion"].ToString();
            }
        }

        /// <summary>
        /// Returns the App Short Version
        /// </summary>
        public string ShortVersion
        {
            get
            {
                // CFBundleShortVersionString is the user-facing version, such as 1.2.
                return NSBundle.MainBundle.InfoDictionary["CFBundleShortVersionString"].ToString();
            }
        }

        /// <summary>
        /// Returns the  App Name
        /// </summary>
        public string Name
        {
            get
            {
                return NSBundle.MainBundle.InfoDictionary["CFBundleName"].ToString();
            }
        }

        /// <summary>
        /// Returns the Bundle Identifier
        /// </summary>
        public string AppId
        {
            get
            {
                return NSBundle.MainBundle.BundleIdentifier.ToString();
            }
        }

        /// <summary>
        /// Returns the Uri to the AppStore listing
        /// </summary>
        public Uri AppStoreUri
        {
            get
            {
                return new Uri("");
            }
        }

        /// <summary>
        /// Gets the device orientation.
        /// </summary>
        /// <value>The device orientation.</value>
        public DeviceOrientations DeviceOrientation
        {
            get
            {
                // The face up, face down and unknown orientations fall through every check here.
                if (UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.Portrait)
                    return DeviceOrientations.Portrait;
                
                if (UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.PortraitUpsideDown)
                    return DeviceOrientations.PortraitUpsideDown;

                if (UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeLeft)
                    return DeviceOrientations.LandscapeLeft;

                if (UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeRight)
                    return DeviceOrientations.LandscapeRight;

                // Any orientation not matched above is reported as Portrait rather than failing.
                return DeviceOrientations.Portrait;
            }
        }
    }
}
