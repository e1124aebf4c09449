// Stands in for Xamarin.iOS' MessageUI mail composer: a plain controller that keeps what it was
// given. This host has no mail account, so mail cannot be sent, nothing is sent and Finished is
// never raised.
using System;
using UIKit;

namespace MessageUI
{
	public class MFComposeResultEventArgs : EventArgs
	{
	}

	public class MFMailComposeViewController : UINavigationController
	{
		/// <summary>
		/// Setting it is for tests: it stands for a mail account set up on the device.
		/// </summary>
		public static bool CanSendMail { get; set; }

		/// <summary>
		/// For tests: the subject the composer shows.
		/// </summary>
		public string Subject { get; private set; }

		/// <summary>
		/// For tests: the message the composer shows.
		/// </summary>
		public string Body { get; private set; }

		public void SetToRecipients (string [] recipients) { }
		public void SetSubject (string subject) { Subject = subject; }
		public void SetMessageBody (string body, bool isHtml) { Body = body; }

		public event EventHandler<MFComposeResultEventArgs> Finished;
	}
}
