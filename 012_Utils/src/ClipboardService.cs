using System;
using UIKit;

namespace Utils
{
	public class ClipboardService : IClipboardService
	{
		/// <summary>
		/// Replaces the general pasteboard's content with text.
		/// </summary>
		[iOS.InsertLineNumbers]
		public void CopyToClipboard(string text)
		{
			var pasteboard = UIPasteboard.General;
			pasteboard.String = text;
		}
	}
}
