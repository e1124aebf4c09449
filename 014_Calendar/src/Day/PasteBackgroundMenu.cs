using System;
using Foundation;
using MobileCoreServices;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;

namespace Calendar.Day
{
	/// <summary>
	/// Pastes a copied background colour or image onto a day.
	/// </summary>
	public class PasteBackgroundMenu : BaseDayMenu
	{
		public PasteBackgroundMenu (UIKit.UIViewController parentController, DateTime date) : base (parentController, date)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dismiss ()
		{
		}

		/// <summary>
		/// Applies the copied colour to the given day.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void PasteColor (DateTime date)
		{
		}

		/// <summary>
		/// Applies the copied image to the given day.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void PasteImage (DateTime date)
		{
		}
	}
}
