/*
 * Registered for every ContentPage, this renderer copies the Forms page's Title to the native
 * controller each time the page is about to appear, after the base handling has run.
 */
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using Foundation;
using LordeZo.XF.Controls;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using CoreGraphics;

[assembly: ExportRenderer(typeof(ContentPage), typeof(Utils.ContentPageRenderer))]

namespace Utils
{
	public class ContentPageRenderer : PageRenderer
	{
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
			Title = ((Xamarin.Forms.Page)Element).Title;
		}
	}
}
