// Stands in for Xamarin.iOS' CoreAnimation layers (CALayer, CAGradientLayer) on a plain .NET host:
// layers keep their geometry and appearance properties; rendering a layer has its view and the
// views in it draw; nothing is composited.
using System;
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	public class CALayer : NSObject
	{
		public CGRect Frame { get; set; }

		public CGRect Bounds {
			get => new CGRect (0, 0, Frame.Width, Frame.Height);
			set => Frame = new CGRect (Frame.X, Frame.Y, value.Width, value.Height);
		}

		public CALayer Mask { get; set; }

		public bool MasksToBounds { get; set; }

		public nfloat BorderWidth { get; set; }

		public CGColor BorderColor { get; set; }

		public nfloat RasterizationScale { get; set; } = 1;

		public float ShadowOpacity { get; set; }

		public nfloat ShadowRadius { get; set; } = 3;

		public CGSize ShadowOffset { get; set; } = new CGSize (0, -3);

		// The view whose layer this is.
		internal UIKit.UIView View { get; set; }

		// The view draws itself, then the shown views it holds draw over it; nothing is painted.
		public void RenderInContext (CGContext ctx)
		{
			if (View == null)
				return;
			View.Draw (View.Bounds);
			foreach (var view in View.Subviews)
				if (!view.Hidden)
					view.Layer.RenderInContext (ctx);
		}
	}

	public class CAGradientLayer : CALayer
	{
		public CGColor [] Colors { get; set; }

		public CGPoint StartPoint { get; set; } = new CGPoint (0.5, 0);

		public CGPoint EndPoint { get; set; } = new CGPoint (0.5, 1);
	}
}
