using System;
using Autofac;
using UIKit;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
	/// <summary>
	/// Base for menus that act on one day, shown from a parent controller.
	/// </summary>
	public class BaseDayMenu : BaseMenu
	{
		UIViewController _parentController;

		protected UIViewController ParentController {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				_parentController = value;
			}
		}

		DateTime _date;

		protected DateTime Date {
			get => _date;
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				_date = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BaseDayMenu (UIViewController parentController, DateTime date)
		{
			ParentController = parentController;
			Date = date;
		}
		/// <summary>
		/// A day menu does its work on its day at once, as it is dismissed; the calendars are then
		/// drawn again.
		/// </summary>
		public override void Show ()
		{
			Dismiss ();
			MessagingCenter.Send<object> (this, Calendar.Standard.XF.Setup.Messages.CalendarChanged);
		}

		/// <summary>
		/// Closes what the parent controller shows. Overridden by the background copy and paste menus.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Dismiss ()
		{
			_parentController.DismissViewController (true, null);
		}
	}
}
