using System.Collections.Generic;
using CoreGraphics;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// What a painter needs to draw an event in a calendar cell: font size, padding, icons.
	/// </summary>
	public class EventPainterModel
	{
		public float FontSize { get; set; } = 12;

		public float Padding { get; set; } = 2;

		public float CornerRadius { get; set; } = 3;

		public bool ShowEventIcons { get; set; }

		public float IconSize { get; set; } = 12;

		/// <summary>
		/// Icons already drawn, by file name, so each is loaded once.
		/// </summary>
		public Dictionary<string, UIImage> EventIconImageCache { get; } = new Dictionary<string, UIImage> ();

		public UIFont GetFont (string text)
		{
			return UIFont.SystemFontOfSize (FontSize);
		}

		/// <summary>
		/// The cell rectangle less the padding on every side.
		/// </summary>
		public CGRect ConvertToNormalizedCoords (CGRect rect)
		{
			return rect.Inset (Padding, Padding);
		}

		/// <summary>
		/// The square at the left end of the cell where the event image goes.
		/// </summary>
		public CGRect GetEventImageRect (CGRect rect)
		{
			return new CGRect (rect.X, rect.Y, rect.Height, rect.Height);
		}

		/// <summary>
		/// The rounded outline of the event inside the given rectangle.
		/// </summary>
		public CGPath CreatePath (CGRect rect)
		{
			return CGPath.FromRoundedRect (rect, CornerRadius, CornerRadius);
		}
	}
}
