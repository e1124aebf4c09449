using CoreGraphics;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Year header that fills its background before drawing the grid lines.
	/// </summary>
	public class YearHeader : ViewHeader
	{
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
