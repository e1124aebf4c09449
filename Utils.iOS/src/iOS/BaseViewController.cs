/*
 * A base UIViewController with a write-only BackgroundColor that is passed to its view. On each
 * layout pass it resizes an optional oversized background view to the screen's length along the
 * current orientation.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils.iOS.Extensions;


namespace Utils.iOS
{
	public class BaseViewController : UIViewController
    {
		UIView oversizedBackgroundView;

		public UIColor BackgroundColor { [MethodImpl (MethodImplOptions.NoInlining)] set => View.BackgroundColor = value; }
        
		[MethodImpl (MethodImplOptions.NoInlining)]
		public BaseViewController ()
		{
        }

        #region overrides

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void ViewWillLayoutSubviews()
		{
			// Layout changes nothing while no oversized background view is set.
			if (oversizedBackgroundView != null)
				UpdateStatusBar(InterfaceOrientation);
		}

        #endregion

		#region Private Helpers
		[MethodImpl (MethodImplOptions.NoInlining)]
		void UpdateStatusBar(UIInterfaceOrientation toInterfaceOrientation)
		{
			var bounds = UIScreen.MainScreen.Bounds;
			var isPortrait = toInterfaceOrientation == UIInterfaceOrientation.Portrait
				|| toInterfaceOrientation == UIInterfaceOrientation.PortraitUpsideDown;
			// Portrait uses the screen height and landscape uses the screen width; for example,
			// 375×812 bounds in portrait place the view from y 0 to 812, giving it height 812.
			var height = isPortrait ? bounds.Height : bounds.Width;
			
			if (!isPortrait)
			{
				oversizedBackgroundView.AlignLeft(0f);
				oversizedBackgroundView.AlignRight((float)height);
			}
			else
			{
				oversizedBackgroundView.AlignTop(0f);
				oversizedBackgroundView.AlignBottom((float)height);
			}
		}
		#endregion
	}
}
