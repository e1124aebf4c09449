/*
 * Image renderer registered for GifImageViewControl that keeps ImageRenderer's behaviour.
 * Exceptions thrown while handling a property change are logged instead of propagated.
 */
using System;
using System.ComponentModel;
using CoreGraphics;
using Foundation;
using System.Runtime.CompilerServices;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(Utils.GifImageViewControl), typeof(Utils.GifImageViewRenderer))]

namespace Utils
{
	public class GifImageViewRenderer : ImageRenderer
	{
		#region Constructors
		/// <summary>
		/// Call this method from your AppDelegates FinishedLaunching
		/// </summary>
		public static void Init()
		{
			// Builds an instance and drops it; the call is meant to run once from
			// FinishedLaunching.
			var ignored = new GifImageViewRenderer();
		}
		#endregion

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
		{

			base.OnElementChanged(e);
		}

		protected override async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				base.OnElementPropertyChanged(sender, e);
			}
			catch(Exception ex)
			{
				Logger.acceptException(ex);
			}
		}
	}
}
