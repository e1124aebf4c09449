/*
 * Renders an EnhancedFrame with a thin outline, a tap that runs the frame's command and a long
 * press that fires its LongTrigger. When a new element arrives, the renderer first hands it a
 * callback reporting the frame's window position. It then sets up the layer and both gestures.
 * Changes to OutlineColor or HasShadow redo the layer.
 */
using System;
using System.ComponentModel;
using CoreGraphics;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Utils.XF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Utils.EnhancedFrame), typeof(Utils.EnhancedFrameRenderer))]

namespace Utils
{
	public class EnhancedFrameRenderer : FrameRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
		{
			if (e.NewElement is EnhancedFrame frame)
				frame.FetchNativePosition = FetchNativePosition;

			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				SetupLayer();
				SetupTap();
				SetupLongTap();
			}
		}

		/// <summary>
		/// The frame's place on the screen, in window coordinates.
		/// </summary>
		private void FetchNativePosition(NativePositionArgs args)
		{
			var rect = ConvertRectToView(Bounds, null);
			// The converted bounds are narrowed to float and copied into the caller's args.
			args.Position = new Rect((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Console.WriteLine($"OnElementPropertyChanged {e.PropertyName}");
			switch (e.PropertyName)
			{
				case nameof(EnhancedFrame.OutlineColor):
					SetupLayer();
					break;
				case nameof(EnhancedFrame.HasShadow):
					SetupLayer();
					break;
			}
			base.OnElementPropertyChanged(sender, e);
		}

		#region [Setup Layer]
		void SetupLayer()
		{
			Layer.MasksToBounds = false;
			// Every frame gets a 0.75-point border in the element's outline colour, and the layer
			// is not clipped to its bounds.
			Layer.BorderWidth = .75f;
			Layer.BorderColor = Element.OutlineColor.ToCGColor();
			Layer.RasterizationScale = UIScreen.MainScreen.Scale;
		}
		#endregion

		#region [Setup Tap]
		void SetupTap()
		{
			UITapGestureRecognizer gesture = new UITapGestureRecognizer((sender) =>
			{
				(Element as EnhancedFrame)?.Command?.Execute((Element as EnhancedFrame)?.CommandParameter);
			});
			UserInteractionEnabled = true;
			AddGestureRecognizer(gesture);
		}
		#endregion

		#region [Setup LongTap]
		void SetupLongTap()
		{
			UILongPressGestureRecognizer gesture = new UILongPressGestureRecognizer((sender) =>
			{
				if (!(Element is EnhancedFrame frame))
					return;
				frame.LongTrigger?.Invoke();
			})
			{ MinimumPressDuration = 2 };
			UserInteractionEnabled = true;
			AddGestureRecognizer(gesture);
		}
		#endregion

		#region [Setup Context Menu]
		void SetupContextMenu()
		{
		}
		#endregion

	}
}
