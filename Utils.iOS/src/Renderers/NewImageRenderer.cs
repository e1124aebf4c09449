/*
 * Replaces the default renderer for every Image and keeps the native background matched to the
 * element's BackgroundColor, updating it when the element changes and after each property change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Image), typeof(Utils.Renderers.NewImageRenderer))]

namespace Utils.Renderers
{
	public class NewImageRenderer : ImageRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public NewImageRenderer()
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override async void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged(e);

			UpdateBackground();
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		void UpdateBackground()
		{
			// A default colour becomes null, so UIKit draws no background instead of a converted
			// default value.
			BackgroundColor = Element.BackgroundColor.IsDefault ? null : Element.BackgroundColor.ToUIColor();
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// An ObjectDisposedException from a renderer that is already torn down is swallowed,
			// so a late property change is dropped quietly.
			try
			{
				base.OnElementPropertyChanged(sender, e);
				UpdateBackground();
			}
			catch (ObjectDisposedException) { }
		}
	}
}
