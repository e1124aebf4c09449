/*
 * Gathers app-level services for iOS behind IApplicationHelper: version and install tracking,
 * mail, badge permission, review prompts, timers and background work, and HTML reports of the
 * previous run's log. The constructor runs the startup bookkeeping: it records the start time,
 * flags a first run of the current version through Xamarin.Essentials preferences, and stamps the
 * install date into InternalSettings. Persistent settings go through InternalSettings followed by
 * _appSettings.Save(). SendQuestionEmail and GetLogAsHtml both build on GetHtmlHeader, and
 * CheckForPreviousCrash decides whether startup loading continues at once or waits for the
 * crash-log alert.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Foundation;
using UIKit;
using RectangleF = CoreGraphics.CGRect;
using LordeZo;
using System.Threading;
using MessageUI;
using Utils.Standard.Helpers;
using Utils.Standard.Settings;
using Utils.XF;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	public class ApplicationHelper : IiOSApplicationHelper, IApplicationHelper
	{
		/// <summary>
		/// P/Invoke binding to sysctlbyname: the property name is marshalled as a C string, while
		/// output, oldLen and newp are raw native pointers whose buffers the caller must allocate
		/// and keep alive during the call.
		/// </summary>
		[DllImport("/usr/lib/libSystem.dylib", EntryPoint = "sysctlbyname")]
		internal static extern int sysctlbyname([MarshalAs(UnmanagedType.LPStr)]string property, nint output, nint oldLen, nint newp,
			uint newlen);

		List<string> _calendarExcludeFilter;
		List<Action> _registeredForNotifications;
		List<Action<float>> _registeredForKeyboardDidShowNotifications;
		NSObject _rotationObserver;
		NSObject _keyboardDidShowObserver;
		IAnalyticsHelper _analyticsHelper;
		ILog _log;
		IAppSettings _appSettings;
		string _storeVersion;
		/// <summary>
		/// Null means no store result is known; CheckAppUpdateAvailableAsync reports null as false.
		/// </summary>
		bool? _updateAvailable;
		string _appIdentifier;
		string _currentPage;
		int _memoryWarnings;
		System.Threading.Timer _checkTimer;
		System.Threading.Timer _setTimer;


		public ApplicationHelper(ILog log, IAnalyticsHelper analyticsHelper, IAppSettings appSettings)
		{
			_log = log;
			_analyticsHelper = analyticsHelper;
			_appSettings = appSettings;
			AppStartTime = DateTime.Now;
			// A version seen for the first time is remembered, so only its first run counts as new.
			IsNewVersion = !Xamarin.Essentials.Preferences.Get("Ran " + AppVersion, false);
			// The flag is written straight after it is read, so only the first construction under
			// a version sees it as new: for version "2.1" the key is "Ran 2.1", which reads false
			// on its first run and true afterwards.
			Xamarin.Essentials.Preferences.Set("Ran " + AppVersion, true);
			// The first run stores its date as the install date.
			if (InternalSettings.InstallDate == 0)
			{
				// Ticks in local time, with zero meaning "not set"; InstallDate rebuilds a
				// DateTime from this value.
				InternalSettings.InstallDate = DateTime.Now.Ticks;
				// Persisting at once keeps the next launch from overwriting the date.
				_appSettings.Save();
			}
		}

		/// <summary>
		/// True while the app runs a version for the first time on this device.
		/// </summary>
		public bool IsNewVersion { get; }

		public bool AppUpdateAvailable { get; }
		public void AppUpdate()
		{
		}

		#region iOSApplicationHelper
		public string LocalPath
		{
			get;
		}

		public float SafeSize { get; }

		public float SafeBottom { get; }

		public void RegisterForRotationNotifications(Action action)
		{
		}

		public void RegisterForKeyboardDidShowNotifications(Action<float> action)
		{
		}

		public void ResignFromKeyboardDidShowNotifications(Action<float> action)
		{
		}

		void RotationNotification(Foundation.NSNotification notification)
		{
		}

		static string _latestChangesURL;
		static string _supportURL;

		public bool InPortrait { get; }

		public string AppName
		{
			get { return new LordeZo.Helpers.AppHelper().Name; }
		}

		public string InAppPurchases
		{
			get;
		}


		/// <summary>
		/// Each read creates a new AppHelper; the short version also keys the "Ran" preference in
		/// the constructor.
		/// </summary>
		public string AppVersion => new LordeZo.Helpers.AppHelper().ShortVersion;

		public string AppIdentifier
		{
			get { return _appIdentifier; }
			set
			{
				_appIdentifier = value;
			}
		}

		public AppConfiguration AppConfiguration
		{
			get;
		}

		public bool TestDeployment
		{
			get;
		}

		public DateTime AppStartTime
		{
			private set;
			get;
		}

		public string CurrentPage
		{
			get { return _currentPage; }
			set
			{
				_currentPage = value;
			}
		}

		public int MemoryWarnings
		{
			get { return _memoryWarnings; }
			set
			{
				_memoryWarnings = value;
			}
		}

		/// <summary>
		/// Returning false from the callback stops Device.StartTimer from repeating, so toRun runs
		/// exactly once after the delay.
		/// </summary>
		public void NewTimer(int milliseconds, Action toRun)
		{
			Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(milliseconds), () =>
			{
				toRun();
				return false;
			});
		}

		public static void PresentViewController(UIViewController controller, bool animated, Action completionHandler)
		{
		}

		public void AppSettings()
		{
		}

		public void SetSettings(string settings)
		{
			// Held in memory only; nothing here persists it across launches.
			_settings = settings;
		}

		string _settings;

		public string GetSettings() => _settings;

		public void SetCalendarExcludeFilter(List<string> toExclude)
		{
			_calendarExcludeFilter = toExclude;
		}

		/// <summary>
		/// Returns the same list instance that was passed in, or null if none was set.
		/// </summary>
		public List<string> GetCalendarExcludeFilter() => _calendarExcludeFilter;

		public void AuthorizeForAppBadge()
		{
			AuthorizeForAppBadge(null);
		}

		public void AuthorizeForAppBadge(Action<bool> completed)
		{
			// The error is ignored; only granted is stored, and AuthorizedForAppBadge reads false
			// until this callback has run.
			UserNotifications.UNUserNotificationCenter.Current.RequestAuthorization(UserNotifications.UNAuthorizationOptions.Badge, (granted, error) =>
			{
				_authorizedForAppBadge = granted;
				completed?.Invoke(granted);
			});
		}

		public bool CanSendEmail
		{
			get { return MFMailComposeViewController.CanSendMail; }
		}

		public void SendEmail(string to, string subject, string message, bool isHtml = false, Action OnComplete = null)
		{
			// When mail can't be sent, the method returns without presenting anything and
			// OnComplete is never invoked.
			if (CanSendEmail == false) return;

			var controller = new MFMailComposeViewController();
			controller.SetToRecipients(new[] { to });
			controller.SetSubject(subject);
			controller.SetMessageBody(message, isHtml);
			controller.Finished += (sender, e) =>
			{
				// Runs for every finish result, sent or cancelled alike, before the composer is
				// dismissed.
				OnComplete?.Invoke();
				controller.DismissViewController(true, null);
			};

			// Presented from the key window's root controller; with no key window nothing is
			// shown, and OnComplete never fires.
			UIApplication.SharedApplication.KeyWindow?.RootViewController.PresentViewController(controller, true, null);
		}

		public void RunThread(int sleep, Action action)
		{
			// The action runs on a thread-pool thread, not the UI thread, so any UIKit work inside
			// it must be marshalled back; the sleep blocks that pool thread.
			ThreadPool.QueueUserWorkItem(_ =>
			{
				Thread.Sleep(sleep);
				action();
			});
		}

		public void RunThread(Action action)
		{
			RunThread(0, action);
		}

		public void StartDeadlockCheck()
		{

		}

		void SetupDeadlockChecker()
		{
		}

		void SetupDeadlockSetter()
		{
		}

		public void StopDeadlockCheck()
		{
		}

		#endregion

		public string VersionString
		{
			get { return new LordeZo.Helpers.AppHelper().Version; }
		}

		public void GotoURL(string url)
		{
			// The HTTP helper is resolved from the container on every call.
			ContainerResolver.Resolve<IHTTPHelper>().LoadURL(url);
		}

		public void RateApp()
		{
			StoreKit.SKStoreReviewController.RequestReview();
		}

		public void SendQuestionEmail(string subjectPrefix = "")
		{
			// Subject example: prefix "Re: ", name "Notes", short version "1.2", build "45" gives
			// "Re: Notes 1.2 (45)". The body is the header closed straight away.
			SendEmail(Configuration.Shared.MailToNonAnonymous, $"{subjectPrefix}{AppName} {AppVersion} ({VersionString})", GetHtmlHeader() + "</body></html>", true);
		}

		/// <summary>
		/// The last run left an error in the error log.
		/// </summary>
		public bool PreviousCrash
		{
			// True whenever the log kept an error from the previous run.
			get => Log.ErrorOnPreviousRun != null;
		}

		public DateTime? HappyDialog
		{
			get;
			set;
		}

		public bool CanRequestReview
		{
			get { return InternalSettings.CanRequestReview; }
			set
			{
				// Every set saves the whole settings store at once.
				InternalSettings.CanRequestReview = value;
				_appSettings.Save();
			}
		}

		/// <summary>
		/// The backing fields are static, so every instance shares these URLs.
		/// </summary>
		public string LatestChangesURL
		{
			get { return _latestChangesURL; }
			set
			{
				_latestChangesURL = value;
			}
		}

		public string SupportURL
		{
			get { return _supportURL; }
			set
			{
				_supportURL = value;
			}
		}

		/// <summary>
		/// The day the app first ran on the device.
		/// </summary>
		public DateTime InstallDate => new DateTime(InternalSettings.InstallDate);

		public DateTime LastCrash => InternalSettings.LastCrash;

		public bool AuthorizedForAppBadge() => _authorizedForAppBadge;

		bool _authorizedForAppBadge;

		public string GetHtmlHeader()
		{
			// AppName and AppVersion are inserted as they are, without the HTML encoding
			// GetLogAsHtml applies to its own values.
			return $"<html><head><meta charset=\"utf-8\"/></head><body><p>{AppName} {AppVersion}</p>";
		}

		public string GetLogAsHtml(Dictionary<string, string> extraHeader)
		{
			var html = new System.Text.StringBuilder(GetHtmlHeader());
			// A null dictionary adds nothing; each entry becomes one paragraph with its key and
			// value HTML-encoded.
			if (extraHeader != null)
				foreach (var item in extraHeader)
					html.Append($"<p>{System.Net.WebUtility.HtmlEncode(item.Key)}: {System.Net.WebUtility.HtmlEncode(item.Value)}</p>");
			// The previous log sits inside pre with its markup encoded, so it shows literally and
			// keeps its line breaks.
			html.Append($"<pre>{System.Net.WebUtility.HtmlEncode(Log.PreviousLog)}</pre></body></html>");
			return html.ToString();
		}

		/// <summary>
		/// A null LocalPath combines as "", which leaves fileName relative to the current
		/// directory.
		/// </summary>
		public bool FileExists(string fileName) => System.IO.File.Exists(System.IO.Path.Combine(LocalPath ?? "", fileName));

		/// <summary>
		/// 24-hour mode is assumed when the short time pattern has no AM/PM "t" specifier: "HH:mm"
		/// gives true and "h:mm tt" gives false.
		/// </summary>
		public bool GetDeviceIn24HourMode() => !System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("t");

		public System.Threading.Tasks.Task<bool> RequestReviewAsync()
		{
			// Returns false without asking once a request has been made.
			if (!CanRequestReview)
				return System.Threading.Tasks.Task.FromResult(false);
			StoreKit.SKStoreReviewController.RequestReview();
			// Asked once: the request is remembered and no other is made.
			InternalSettings.ReviewRequested = DateTime.Now;
			CanRequestReview = false;
			return System.Threading.Tasks.Task.FromResult(true);
		}

		/// <summary>
		/// Answers from the last store check; none is made here.
		/// </summary>
		public System.Threading.Tasks.Task<bool> CheckAppUpdateAvailableAsync() => System.Threading.Tasks.Task.FromResult(_updateAvailable ?? false);

		/// <summary>
		/// Reports only whether any network interface is up, not whether a given host can be
		/// reached.
		/// </summary>
		public bool Offline => !System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();

		public bool HasLinks(string text) => new LordeZo.Helpers.AppHelper().StringContainsLinks(text);

		public string EnglishLocaleDescription() => System.Globalization.CultureInfo.CurrentCulture.EnglishName;

		public bool CheckSystemVersion(int major, int minor) => UIDevice.CurrentDevice.CheckSystemVersion(major, minor);

		/// <summary>
		/// A null target view makes UIKit convert into the window's coordinates.
		/// </summary>
		public RectangleF RectToAbsoluteRect(RectangleF rect, UIView view) => view.ConvertRectToView(rect, null);

		/// <summary>
		/// With no crash on the previous run, loading goes on at once; after one, the user is
		/// offered to mail the log, and loading goes on once they answer.
		/// </summary>
		public bool CheckForPreviousCrash(Action finishLoading)
		{
			if (PreviousCrash)
			{
				Alerts.EmailEnhancedCrashLog(finishLoading);
				// True tells the caller that the alert has taken over calling finishLoading.
				return true;
			}
			finishLoading?.Invoke();
			return false;
		}

		public UIWindow ShowSplash(NSObject owner)
		{
			// The new full-screen window is made key, so while it stays key, SendEmail presents
			// from its empty root controller.
			var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
			window.MakeKeyAndVisible();
			return window;
		}

		void KeyboardDidShow(object sender, UIKeyboardEventArgs args)
		{
		}

		void DeadlockCheckCallback(object obj)
		{
		}

		void DeadlockSetCallback(object obj)
		{
		}

		void DeadlockDetected()
		{
		}
	}
}
