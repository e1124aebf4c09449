using System;
using UIKit;

namespace Utils.iOS
{
	/// <summary>
	/// The general pasteboard's strings; the pasteboard holds one string, so at most one is read
	/// back and the first one written is kept.
	/// </summary>
	public class Pasteboard : IDisposable
	{
		public string[] Strings {
			get => UIPasteboard.General.String == null ? new string[0] : new[] { UIPasteboard.General.String };
			set => UIPasteboard.General.String = value.Length == 0 ? null : value[0];
		}

		public void Dispose ()
		{
		}
	}
}
