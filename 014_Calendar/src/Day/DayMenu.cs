using System;
using Autofac;
using MobileCoreServices;
using Newtonsoft.Json.Linq;
using UIKit;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;

namespace Calendar.Day
{
	/// <summary>
	/// Menu for a single day's events.
	/// </summary>
	public class DayMenu : BaseMenu
	{
		/// <summary>
		/// Shared across all day menus so a copied event can be pasted on another day.
		/// </summary>
		public static IEvent EventToCopy {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
			}
		}

		/// <summary>
		/// Shared across all day menus so a cut event can be moved to another day.
		/// </summary>
		public static IEvent EventToCut {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
			}
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayMenu (DateTime date)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Show ()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void Handle_FinishedPickingMedia (object sender, UIImagePickerMediaPickedEventArgs e)
		{
		}
	}
}
