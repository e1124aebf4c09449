using System;
using System.Collections;
using LordeZo.UI;
using UIKit;

namespace LordeZo
{
	/// <summary>
	/// Buttons shown together over the window, as a menu; each one the collection initializer adds
	/// is an option.
	/// </summary>
	public class UIWindowButton : Utils.BaseMenu, IEnumerable
	{
		public UIWindowButton (UIWindow window)
		{
		}

		public void Add (Button button)
		{
			AddOption (button);
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return Options.GetEnumerator ();
		}
	}

	/// <summary>
	/// Presents action sheets from the controller on top.
	/// </summary>
	public static class UIWindowController
	{
		/// <summary>
		/// Adds the buttons and a Cancel to the sheet and presents it; Cancel runs cancelled.
		/// </summary>
		public static void PresentDefaultWithCancel (Button [] actions, Action cancelled, nfloat anchor, UIView anchorY, UIAlertController actionSheet)
		{
			foreach (var button in actions)
				actionSheet.AddAction (UIAlertAction.Create (button.Text, UIAlertActionStyle.Default, _ => button.Action?.Invoke ()));
			actionSheet.AddAction (UIAlertAction.Create (Strings.Cancel, UIAlertActionStyle.Cancel, _ => cancelled?.Invoke ()));
			Utils.Dialogue.PresentingVC.PresentViewController (actionSheet, true, null);
		}
	}
}
