using System;
using UIKit;

namespace Utils
{
	public static partial class Alerts
	{
		/// <summary>
		/// Shows the alert over the controller that dialogs are shown from.
		/// </summary>
		static void PresentAlertController(UIAlertController alert) => Dialogue.PresentingVC?.PresentViewController(alert, true, null);

		/// <summary>
		/// Mails the log without who sent it, then ends the caller's loading state.
		/// </summary>
		static void AnonymouslyEmailCrashLog(Action finishLoading)
		{
			OtherHelpers.AnonymouslyEmailCrashLog();
			finishLoading();
		}
	}
}
