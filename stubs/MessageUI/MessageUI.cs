// Stands in for Xamarin.iOS' MessageUI mail composer: a plain controller holding the recipients,
// subject and body it was given. This host has no mail account, so CanSendMail is false.
using System;
using Foundation;
using UIKit;

namespace MessageUI
{
	public enum MFMailComposeResult
	{
		Cancelled,
		Saved,
		Sent,
		Failed
	}

	public class MFComposeResultEventArgs : EventArgs
	{
		public MFComposeResultEventArgs (MFMailComposeViewController controller, MFMailComposeResult result, NSError error)
		{
			Controller = controller;
			Result = result;
			Error = error;
		}

		public MFMailComposeViewController Controller { get; }
		public MFMailComposeResult Result { get; }
		public NSError Error { get; }
	}

	public class MFMailComposeViewController : UINavigationController
	{
		public static bool CanSendMail => false;

		// Fills a composer for one recipient and presents it from the given controller, as the
		// calendar menus call it.
		public static MFMailComposeViewController ComposeTo (string recipient, string subject, string body, bool isHtml, UIViewController presenter)
		{
			var composer = new MFMailComposeViewController ();
			composer.SetToRecipients (new [] { recipient });
			composer.SetSubject (subject);
			composer.SetMessageBody (body, isHtml);
			presenter?.PresentViewController (composer, true, null);
			return composer;
		}

		public string [] ToRecipients { get; private set; }
		public string Subject { get; private set; }
		public string MessageBody { get; private set; }
		public bool IsHtml { get; private set; }

		public void SetToRecipients (string [] recipients) => ToRecipients = recipients;
		public void SetSubject (string subject) => Subject = subject;
		public void SetMessageBody (string body, bool isHtml)
		{
			MessageBody = body;
			IsHtml = isHtml;
		}

		public event EventHandler<MFComposeResultEventArgs> Finished;

		public event EventHandler<MFComposeResultEventArgs> DidFinish {
			add => Finished += value;
			remove => Finished -= value;
		}
	}
}
