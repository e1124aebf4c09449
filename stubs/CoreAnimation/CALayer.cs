// Stands in for Xamarin.iOS' CoreAnimation layers (CALayer, CAGradientLayer) on a plain .NET host:
// layers keep their geometry and appearance properties; nothing is composited.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	public class CALayer : NSObject
	{
		readonly List<CALayer> sublayers = new List<CALayer> ();

		public CGRect Frame { get; set; }

		public CGRect Bounds {
			get => new CGRect (0, 0, Frame.Width, Frame.Height);
			set => Frame = new CGRect (Frame.X, Frame.Y, value.Width, value.Height);
		}

		public CALayer Mask { get; set; }

		public bool MasksToBounds { get; set; }

		public nfloat BorderWidth { get; set; }

		public CGColor BorderColor { get; set; }

		public CGColor BackgroundColor { get; set; }

		public nfloat CornerRadius { get; set; }

		public nfloat RasterizationScale { get; set; } = 1;

		public float ShadowOpacity { get; set; }

		public nfloat ShadowRadius { get; set; } = 3;

		public CGSize ShadowOffset { get; set; } = new CGSize (0, -3);

		public CGColor ShadowColor { get; set; }

		public bool Hidden { get; set; }

		public float Opacity { get; set; } = 1;

		public bool NeedsDisplay { get; private set; }

		public CALayer SuperLayer { get; private set; }

		public CALayer [] Sublayers => sublayers.ToArray ();

		public void AddSublayer (CALayer layer)
		{
			layer.RemoveFromSuperLayer ();
			sublayers.Add (layer);
			layer.SuperLayer = this;
		}

		public void RemoveFromSuperLayer ()
		{
			SuperLayer?.sublayers.Remove (this);
			SuperLayer = null;
		}

		public void SetNeedsDisplay () => NeedsDisplay = true;

		public virtual void DrawInContext (CGContext ctx) { }

		// Draws this layer, then its visible sublayers, into the context.
		public void RenderInContext (CGContext ctx)
		{
			NeedsDisplay = false;
			DrawInContext (ctx);
			foreach (var layer in sublayers)
				if (!layer.Hidden)
					layer.RenderInContext (ctx);
		}
	}

	public class CAGradientLayer : CALayer
	{
		public CGColor [] Colors { get; set; }

		public NSNumber [] Locations { get; set; }

		public CGPoint StartPoint { get; set; } = new CGPoint (0.5, 0);

		public CGPoint EndPoint { get; set; } = new CGPoint (0.5, 1);
	}
}
