// Stands in for the UIKit drawing additions of Xamarin.iOS' NSString and NSAttributedString
// (measuring and drawing text) on a plain .NET host. Nothing is painted; sizes are worked out from
// the font: each character advances 0.55 of the point size, each line takes the font's line height.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using UIKit;

namespace Foundation
{
	static class TextMeasure
	{
		// Text with no font is measured in the 12 point system font.
		public static CGSize Measure (string text, UIFont font)
		{
			font = font ?? UIFont.SystemFontOfSize (12);
			double pointSize = (double) font.PointSize;
			double lineHeight = (double) font.LineHeight;
			var lines = (text ?? string.Empty).Split ('\n');
			var widest = lines.Max (l => l.Length);
			return new CGSize (Math.Ceiling (widest * pointSize * 0.55), Math.Ceiling (lines.Length * lineHeight));
		}

		// The largest font among the attribute values, whatever key holds it.
		public static UIFont FontOf (IEnumerable<NSObject> attributeValues) =>
			attributeValues?.OfType<UIFont> ().OrderByDescending (f => (double) f.PointSize).FirstOrDefault ();
	}

	public partial class NSString
	{
		public CGSize StringSize (UIFont font) => TextMeasure.Measure (value, font);

		public CGSize GetSizeUsingAttributes (UIStringAttributes attributes) => TextMeasure.Measure (value, TextMeasure.FontOf (attributes?.Dictionary.Values));

		public CGSize DrawString (CGRect rect, UIStringAttributes attributes) => GetSizeUsingAttributes (attributes);

		public CGSize DrawString (CGRect rect, NSStringDrawingOptions options, UIStringAttributes attributes, NSStringDrawingContext context) =>
			GetSizeUsingAttributes (attributes);
	}

	public partial class NSAttributedString
	{
		public CGSize Size => TextMeasure.Measure (text, TextMeasure.FontOf (runs.SelectMany (r => r.Attributes.Values)));

		public void DrawString (CGPoint point) { }

		public void DrawString (CGRect rect) { }
	}
}
