using UIKit;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using System;
using System.Linq;

namespace Utils
{
	/// <summary>
	/// Hosts an InternalView that draws a bubble pointing at selectedRect.
	/// </summary>
	public class BubbleFromRectController : UIViewController
	{
		InternalView internalView;
		bool roundedSelection;
		Action _onClosed;
		float _backgroundAlpha;

		public bool RoundedSelection
		{
			set
			{
			}
		}

		public Action OnClosed
		{
			set
			{
			}
		}

		public float BackgroundAlpha
		{
			set
			{
			}
		}

		/// <summary>
		/// 'center' and 'preferredLayout' decide where the bubble sits relative to the selected
		/// rect.
		/// </summary>
		public BubbleFromRectController(CGRect selectedRect, CGSize bubbleSize, bool center = false, PreferredLayout preferredLayout = PreferredLayout.Any)
		{
		}

		/// <summary>
		/// Shows the bubble by the selected rectangle, from the controller menus are shown from.
		/// </summary>
		public void ShowInView(CGRect selectedRect, CGRect navigationBarFrame)
		{
			Dialogue.PresentingVC?.PresentViewController(this, true, null);
		}

		public void AddSubView(UIView view)
		{
		}

		public override void ViewWillLayoutSubviews()
		{
		}

		/// <summary>
		/// Rotation changes the available space, so the bubble position must be worked out again.
		/// </summary>
		public override void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
		}

		public override void ViewDidLoad()
		{
		}

		void CloseBubble()
		{
		}
	}
}
