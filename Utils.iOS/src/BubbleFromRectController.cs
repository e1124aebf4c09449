/*
 * Presents a bubble that points at a selected rectangle, above a dimmed background. The controller
 * owns an InternalView that places, draws and closes the bubble; it sizes that view to its own
 * bounds on each layout and dismisses itself when the view reports a close. Set BackgroundAlpha
 * before the view loads, since it is read only there.
 */
using UIKit;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using System;
using System.Linq;

namespace Utils
{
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
				roundedSelection = value;
				internalView.RoundedSelection = value;
			}
		}

		public Action OnClosed
		{
			set
			{
				_onClosed = value;
			}
		}

		public float BackgroundAlpha
		{
			set
			{
				_backgroundAlpha = value;
			}
		}

		public BubbleFromRectController(CGRect selectedRect, CGSize bubbleSize, bool center = false, PreferredLayout preferredLayout = PreferredLayout.Any)
		{
			internalView = new InternalView(this)
			{
				SelectedRect = selectedRect,
				BubbleRect = new CGRect(0, 0, bubbleSize.Width, bubbleSize.Height),
				Center = center,
				PreferredLayout = preferredLayout,
				OnClosed = CloseBubble
			};
		}

		/// <summary>
		/// Shows the bubble by the selected rectangle, from the controller menus are shown from.
		/// </summary>
		public void ShowInView(CGRect selectedRect, CGRect navigationBarFrame)
		{
			internalView.SelectedRect = selectedRect;
			Dialogue.PresentingVC?.PresentViewController(this, true, null);
		}

		public void AddSubView(UIView view)
		{
			internalView.AddSubview(view);
		}

		public override void ViewWillLayoutSubviews()
		{
			internalView.Frame = View.Bounds;
		}

		public override void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
		}

		public override void ViewDidLoad()
		{
			// The alpha is read only once, when the view loads; setting it later has no effect.
			View.BackgroundColor = UIColor.Black.ColorWithAlpha(_backgroundAlpha);
			View.AddSubview(internalView);
		}

		void CloseBubble()
		{
			// The closed callback runs only after the dismissal animation has finished.
			DismissViewController(true, _onClosed);
		}
	}
}
