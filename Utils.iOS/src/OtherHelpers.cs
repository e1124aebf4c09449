using System.Collections.Generic;
using UIKit;
using Utils.XF;

namespace Utils
{
	/// <summary>
	/// Mails the app's log to the address the app set (Configuration.MailToNonAnonymous), as HTML.
	/// </summary>
	public static class OtherHelpers
	{
		/// <summary>
		/// The log headed by the device and system it came from.
		/// </summary>
		public static void EmailCrashLog()
		{
			var device = UIDevice.CurrentDevice;
			Send(new Dictionary<string, string> { { "Device", device.UserInterfaceIdiom.ToString() }, { "iOS", device.SystemVersion } });
		}

		/// <summary>
		/// The log alone: nothing about the device or its user goes with it.
		/// </summary>
		public static void AnonymouslyEmailCrashLog() => Send(null);

		static void Send(Dictionary<string, string> header)
		{
			var helper = ContainerResolver.Resolve<IApplicationHelper>();
			helper.SendEmail(Configuration.Shared.MailToNonAnonymous, Configuration.Shared.AppName + " crash log", helper.GetLogAsHtml(header), true);
		}
	}
}
