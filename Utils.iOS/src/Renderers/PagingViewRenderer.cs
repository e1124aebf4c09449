using System.Runtime.CompilerServices;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Utils.XF.Views.PagingView), typeof(Utils.Renderers.PagingViewRenderer))]

namespace Utils.Renderers
{
	/// <summary>
	/// A scroll view that stops on whole pages, without the horizontal scroll bar.
	/// </summary>
	public class PagingViewRenderer : ScrollViewRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public PagingViewRenderer()
		{
			PagingEnabled = true;
			ShowsHorizontalScrollIndicator = false;
		}
	}
}
