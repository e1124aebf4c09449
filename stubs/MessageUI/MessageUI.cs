// Stands in for Xamarin.iOS' MessageUI mail composer: a plain controller. This host has no mail
// account, so nothing is sent and Finished is never raised.
using System;
using UIKit;

namespace MessageUI
{
	public class MFComposeResultEventArgs : EventArgs
	{
	}

	public class MFMailComposeViewController : UINavigationController
	{
		public void SetToRecipients (string [] recipients) { }
		public void SetSubject (string subject) { }
		public void SetMessageBody (string body, bool isHtml) { }

		public event EventHandler<MFComposeResultEventArgs> Finished;
	}
}
