using UIKit;
using Utils.XF.Effects;
using Xamarin.Forms;

namespace Utils.Effects
{
	/// <summary>
	/// Gesture recognizer of iOSTouchEffect: each touch on the view is handed to the element's
	/// TouchEffect, with its phase and its place in the view.
	/// </summary>
	public class TouchRecognizer : UIGestureRecognizer
	{
		public TouchRecognizer(Element element, UIView view, TouchEffect effect)
		{
			SetHandler(() => effect.OnTouchAction(element, new TouchActionEventArgs(TouchAction(State), new Point(Location.X, Location.Y))));
		}

		static TouchActionType TouchAction(UIGestureRecognizerState state)
		{
			switch (state)
			{
				case UIGestureRecognizerState.Began: return TouchActionType.Pressed;
				case UIGestureRecognizerState.Changed: return TouchActionType.Moved;
				case UIGestureRecognizerState.Cancelled:
				case UIGestureRecognizerState.Failed: return TouchActionType.Cancelled;
				default: return TouchActionType.Released;
			}
		}
	}
}
