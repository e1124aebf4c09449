using System;
using allano.Translations.Resx;
using Autofac;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using Calendar.Standard.XF.Setup;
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
				_eventToCopy = value;
				_eventToCut = null;
			}
		}

		static IEvent _eventToCopy;
		static IEvent _eventToCut;
		DateTime _date;

		/// <summary>
		/// Shared across all day menus so a cut event can be moved to another day.
		/// </summary>
		public static IEvent EventToCut {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				_eventToCut = value;
				_eventToCopy = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayMenu (DateTime date)
		{
			_date = date.Date;
		}

		/// <summary>
		/// Adds an event on the day, pastes a copied or cut event there (once something was copied
		/// or cut), copies or pastes the day's background, or picks its background image.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Show ()
		{
			var controller = Dialogue.PresentingVC;
			_menuView.AddItem (AppResources.Add_Event, _ => ContainerResolver.Resolve<ICalendarHelper> ().AddEvent (_date), MenuState.On);
			if (_eventToCopy != null || _eventToCut != null)
				_menuView.AddItem (AppResources.PasteEvent, _ => PasteEvent (), MenuState.On);
			_menuView.AddItem (AppResources.Copy_Color, _ => new CopyBackgroundMenu (controller, _date).Show (), MenuState.On);
			_menuView.AddItem (AppResources.Paste_Color, _ => new PasteBackgroundMenu (controller, _date).Show (), MenuState.On);
			_menuView.AddItem (AppResources.Set_Image, _ => {
				var picker = new UIImagePickerController ();
				picker.FinishedPickingMedia += Handle_FinishedPickingMedia;
				Dialogue.PresentingVC.PresentViewController (picker, true, null);
			}, MenuState.On);
			base.Show ();
		}

		/// <summary>
		/// A cut event moves to the day, a copied one is copied there; each keeps its time of day.
		/// </summary>
		void PasteEvent ()
		{
			var ev = _eventToCut ?? CalendarEventRepository.Default ().Duplicate ((CalendarEvent)_eventToCopy);
			ev.MoveTo (_date + ev.StartDate().TimeOfDay);
			_eventToCut = null;
		}

		/// <summary>
		/// The picked image becomes the day's background image.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void Handle_FinishedPickingMedia (object sender, UIImagePickerMediaPickedEventArgs e)
		{
			CustomizationViewModel.Image = e.ImageUrl.Path;
			CustomizationViewModel.RefreshBackgroundImage (_date);
			((UIViewController)sender).DismissViewController (true, null);
			MessagingCenter.Send<object> (this, Messages.CalendarChanged);
		}
	}
}
