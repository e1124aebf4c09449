/*
 * Registers the renderer for EnhancedEntry controls; OnElementChanged only calls the base
 * EntryRenderer, so these entries get the standard native setup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using UIKit;
using Foundation;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using LordeZo.XF.Controls;
using LordeZo;

[assembly: ExportRenderer(typeof(Utils.EnhancedEntry), typeof(Utils.EnhancedEntryRenderer))]

namespace Utils
{
	public class EnhancedEntryRenderer : EntryRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
		{
			base.OnElementChanged(e);
		}
	}
}
