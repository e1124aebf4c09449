/*
 * Replaces the default renderer for every Entry; OnElementChanged only calls the base, so entries
 * render as the stock EntryRenderer does.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Entry), typeof(Utils.Renderers.NewEntryRenderer))]

namespace Utils.Renderers
{
	public class NewEntryRenderer : EntryRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
		{
            base.OnElementChanged(e);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public NewEntryRenderer()
		{
		}
	}
}
