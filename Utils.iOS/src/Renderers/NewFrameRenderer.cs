/*
 * Registers NewFrameRenderer through the ExportRenderer attribute as the iOS renderer for
 * Xamarin.Forms Frame views; it adds nothing of its own, so each layout pass is the stock
 * FrameRenderer one.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using CoreAnimation;

[assembly: ExportRenderer(typeof(Frame), typeof(Utils.Renderers.NewFrameRenderer))]

namespace Utils.Renderers
{
	/// <summary>
	/// Frame renderer whose LayoutSubviews runs the base FrameRenderer layout.
	/// </summary>
	public class NewFrameRenderer : FrameRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public NewFrameRenderer()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void LayoutSubviews()
		{
			base.LayoutSubviews();

		}
	}
}
