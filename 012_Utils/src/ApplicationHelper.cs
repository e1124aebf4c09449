using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Foundation;
using UIKit;
using RectangleF = CoreGraphics.CGRect;
using LordeZo;
using LordeZo.Services;
using System.Threading;
using MessageUI;
using Utils.Standard.Helpers;
using Utils.Standard.Settings;
using Utils.XF;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	/// <summary>
	/// Implements both IiOSApplicationHelper and IApplicationHelper, so one instance serves either
	/// interface.
	/// </summary>
	public class ApplicationHelper : IiOSApplicationHelper, IApplicationHelper
	{
		/// <summary>
		/// Binds sysctlbyname from libSystem. Output and length are raw native pointers, so callers
		/// must supply buffers sized to match.
		/// </summary>
		[DllImport("/usr/lib/libSystem.dylib", EntryPoint = "sysctlbyname")]
		internal static extern int sysctlbyname([MarshalAs(UnmanagedType.LPStr)]string property, nint output, nint oldLen, nint newp,
			uint newlen);

		/// <summary>
		/// Calendar names to exclude, stored from SetCalendarExcludeFilter.
		/// </summary>
		List<string> _calendarExcludeFilter;
		List<Action> _registeredForNotifications;
		List<Action<float>> _registeredForKeyboardDidShowNotifications;
		NSObject _rotationObserver;
		NSObject _keyboardDidShowObserver;
		IAnalyticsHelper _analyticsHelper;
		ILog _log;
		IAppSettings _appSettings;
		string _storeVersion;
		bool? _updateAvailable;
		string _appIdentifier;
		string _currentPage;
		int _memoryWarnings;
		/// <summary>
		/// The deadlock check uses two timers: one checks and one sets.
		/// </summary>
		System.Threading.Timer _checkTimer;
		System.Threading.Timer _setTimer;


		public ApplicationHelper(ILog log, IAnalyticsHelper analyticsHelper, IAppSettings appSettings)
		{
		}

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
			get;
		}

		public string InAppPurchases
		{
			get;
		}


		public string AppVersion { get; }

		public string AppIdentifier
		{
			set
			{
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
			set
			{
			}
		}

		public int MemoryWarnings
		{
			set
			{
			}
		}

		public void NewTimer(int milliseconds, Action toRun)
		{
		}

		public static void PresentViewController(UIViewController controller, bool animated, Action completionHandler)
		{
		}

		public void AppSettings()
		{
		}

		public void SetSettings(string settings)
		{
		}

		public void SetCalendarExcludeFilter(List<string> toExclude)
		{
		}

		public void AuthorizeForAppBadge()
		{
		}

		public void AuthorizeForAppBadge(Action<bool> completed)
		{
		}

		public bool CanSendEmail
		{
			get;
		}

		public void SendEmail(string to, string subject, string message, bool isHtml = false, Action OnComplete = null)
		{
			// Returns without showing anything when mail cannot be sent. OnComplete is not invoked
			// in that case, so callers cannot rely on it always firing.
			if (CanSendEmail == false) return;

			var controller = new MFMailComposeViewController();
			// The composer takes an array; only the single 'to' address is passed.
			controller.SetToRecipients(new[] { to });
			controller.SetSubject(subject);
			controller.SetMessageBody(message, isHtml);
			// OnComplete runs before the composer is dismissed, whatever the result (sent, saved,
			// cancelled or failed).
			controller.Finished += (sender2, e2) =>
			{
				OnComplete?.Invoke();
				controller.DismissViewController(true, null);
			};

			// If there is no key window, the composer is never presented and OnComplete never
			// fires.
			UIApplication.SharedApplication.KeyWindow?.RootViewController.PresentViewController(controller, true, null);
		}

		public void RunThread(int sleep, Action action)
		{
		}

		public void RunThread(Action action)
		{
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
			get;
		}

		public void GotoURL(string url)
		{
		}

		public void RateApp()
		{
		}

		public void SendQuestionEmail(string subjectPrefix = "")
		{
		}

		public bool PreviousCrash
		{
			get;
		}

		public DateTime? HappyDialog
		{
			set
			{
			}
		}

		public bool CanRequestReview
		{
			set
			{
			}
		}

		public string LatestChangesURL
		{
			set
			{
			}
		}

		public string SupportURL
		{
			set
			{
			}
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
