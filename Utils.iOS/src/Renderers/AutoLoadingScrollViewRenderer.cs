/*
 * Renders AutoLoadingScrollView and asks it for its next page when the user scrolls near the right
 * end of the content. The Scrolled handler is attached only for that view type and detached when
 * the element is replaced.
 */
using System;
using System.Runtime.CompilerServices;
using CoreGraphics;
using UIKit;
using Utils.XF.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Utils.XF.Views.AutoLoadingScrollView), typeof(Utils.Renderers.AutoLoadingScrollViewRenderer))]

namespace Utils.Renderers
{
	public class AutoLoadingScrollViewRenderer : ScrollViewRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public AutoLoadingScrollViewRenderer ()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnElementChanged(VisualElementChangedEventArgs e)
		{
			base.OnElementChanged(e);

			if (e.OldElement != null)
				Scrolled -= OnCheckIfNear;

			if (e.NewElement is AutoLoadingScrollView)
				Scrolled += OnCheckIfNear;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void OnSetContentOffset(double x, double y)
		{
			// Nothing is requested before the content has a size.
			if (!(Element is AutoLoadingScrollView auto) || ContentSize.IsEmpty)
				return;

			// Example: content 1000 wide, view 320 wide and offset 660 give 1000 - (660 + 320 +
			// 30) = -10, so a page is requested; this repeats on every scroll event within 30
			// points of the end.
			var nearEnd = ContentSize.Width - (x + Bounds.Width + 30);
			if (nearEnd < 0)
				auto.RequestNextPage();
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void OnCheckIfNear(object s, EventArgs e)
		{
			OnSetContentOffset(ContentOffset.X, ContentOffset.Y);
		}
	}
}
