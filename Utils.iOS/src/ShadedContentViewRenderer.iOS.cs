/*
 * Renderer registered for ShadedContentView that draws as the base renderer does and returns once
 * there is no element.
 */
using CoreGraphics;
using Foundation;
using System.Runtime.CompilerServices;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Utils.XF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Utils.XF.ShadedContentView), typeof(Utils.ShadedContentViewRenderer))]

namespace Utils
{
	public class ShadedContentViewRenderer : VisualElementRenderer<ShadedContentView>
	{
		public override void Draw(CGRect rect)
		{
			base.Draw(rect);

			if (Element == null)
				return;
		}
	}
}
