using System;
using CoreGraphics;
using LordeZo;
using UIKit;

namespace Utils.iOS
{
	/// <summary>
	/// Native circle of the given radius at the top left of its parent, filled with one colour and,
	/// when a stroke colour is given, outlined with another.
	/// </summary>
	public class CircleView : UIView
	{
		readonly RGBA _fill;
		readonly RGBA _stroke;

		public CircleView(double radius, RGBA fill, RGBA stroke) : base(new CGRect(0, 0, radius * 2, radius * 2))
		{
			_fill = fill;
			_stroke = stroke;
			BackgroundColor = UIColor.Clear;
		}

		public override void Draw(CGRect rect)
		{
			var context = UIGraphics.GetCurrentContext();
			var radius = Math.Min(rect.Width, rect.Height) / 2;
			context.SetFillColor(_fill.ToUIColor().CGColor);
			context.AddArc(rect.GetMidX(), rect.GetMidY(), (nfloat)(_stroke == null ? radius : radius - 1), 0, (nfloat)(2 * Math.PI), true);
			context.FillPath();
			if (_stroke == null)
				return;
			context.SetStrokeColor(_stroke.ToUIColor().CGColor);
			context.SetLineWidth(1);
			context.AddArc(rect.GetMidX(), rect.GetMidY(), (nfloat)(radius - 1), 0, (nfloat)(2 * Math.PI), true);
			context.StrokePath();
		}
	}
}
