using System.Runtime.CompilerServices;
using Xamarin.Forms.Platform.iOS;

namespace Utils.Renderers
{
	/// <summary>
	/// Uses ScrollViewRenderer unchanged; the subclass gives the paging view its own renderer type.
	/// </summary>
	public class PagingViewRenderer : ScrollViewRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public PagingViewRenderer()
		{
		}
	}
}
