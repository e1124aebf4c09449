using CoreGraphics;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Year header that fills its background before drawing the grid lines.
	/// </summary>
	public class YearHeader : ViewHeader
	{
		private System.DateTime _date;

		/// <summary>
		/// Year shown; setting it redraws the header.
		/// </summary>
		public System.DateTime Date
		{
			get => _date;
			set
			{
				_date = value;
				SetNeedsDisplay();
			}
		}

		/// <summary>
		/// As tall as the title row of the year body.
		/// </summary>
		public System.nfloat Height => Settings.YearViewDayFont.LineHeight + 8;

		/// <summary>
		/// Draws the grid line along the bottom of the header.
		/// </summary>
		private void DrawLines(System.nfloat width)
		{
			var ctx = UIGraphics.GetCurrentContext();
			ctx.SetFillColor(Settings.GridLineColor.CGColor);
			ctx.FillRect(new CGRect(0, Height - 0.5, width, 1));
		}

		public override void Draw(CGRect rect)
		{
			base.Draw(rect);
			var ctx = UIGraphics.GetCurrentContext();
			ctx.SetFillColor(Settings.BackgroundColor.CGColor);
			ctx.FillRect(rect);
			DrawLines(rect.Width);
		}
	}
}
