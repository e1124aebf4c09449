/*
 * Exports a Xamarin.Forms platform effect, registered under the "Utils" resolution group, that
 * puts a TouchRecognizer on the native view of any element carrying a TouchEffect. OnAttached
 * builds the recognizer from the element, its native view and that effect, and keeps the view and
 * recognizer in fields. OnDetached removes the recognizer through those same fields, so it must
 * run on the same instance after OnAttached.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Utils.XF.Effects;
using Utils.Logging;
using UIKit;

using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ResolutionGroupName("Utils")]
[assembly: ExportEffect(typeof(Utils.Effects.iOSTouchEffect), nameof(Utils.XF.Effects.TouchEffect))]

namespace Utils.Effects
{
	public class iOSTouchEffect : PlatformEffect
	{
		UIView view;
		TouchRecognizer touchRecognizer;

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnAttached()
		{
			// Get the iOS UIView corresponding to the Element that the effect is attached to
			view = Control == null ? Container : Control;
			                                 
			TouchEffect effect = (TouchEffect)Element.Effects.FirstOrDefault(e => e is TouchEffect);

			// Nothing is attached when the element has no TouchEffect or no native view;
			// OnDetached then leaves the view alone because touchRecognizer is still null.
			if (effect != null && view != null)
			{
				// Create a TouchRecognizer for this UIView
				touchRecognizer = new TouchRecognizer(Element, view, effect);
				view.AddGestureRecognizer(touchRecognizer);

				// Multi-touch and interaction are switched on so the recognizer receives every
				// finger; OnDetached switches both off again.
				view.MultipleTouchEnabled = true;
				view.UserInteractionEnabled = true;
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnDetached()
		{
			if (touchRecognizer != null)
			{
				// Clean up the touchRecognizer
				view.RemoveGestureRecognizer(touchRecognizer);
				view.MultipleTouchEnabled = false;
				view.UserInteractionEnabled = false;
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public iOSTouchEffect()
		{
		}
	}
}
