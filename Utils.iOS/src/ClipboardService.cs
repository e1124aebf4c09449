/*
 * Puts text on the general system pasteboard for shared code that reaches it through the
 * dependency service.
 */
using System;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.ClipboardService))]

namespace Utils
{
	public class ClipboardService : IClipboardService
	{
		[iOS.InsertLineNumbers]
		public void CopyToClipboard(string text)
		{
			var pasteboard = UIPasteboard.General;
			// Assigning replaces whatever text the pasteboard held.
			pasteboard.String = text;
		}
	}
}
