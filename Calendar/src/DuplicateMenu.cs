using allano.Translations.Resx;
using Calendar.Day;
using Utils;
using Utils.iOS;
using Utils.XF;

namespace Calendar
{
	/// <summary>
	/// Menu for duplicating the given event.
	/// </summary>
	public class DuplicateMenu : BaseMenu
	{
		/// <summary>
		/// Cut or copy the event, for a day menu to paste, or duplicate it on its day.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DuplicateMenu (IEvent ev, UIKit.UIViewController controller)
		{
			_menuView.AddItem (AppResources.Cut, _ => DayMenu.EventToCut = ev, MenuState.On);
			_menuView.AddItem (AppResources.Copy, _ => DayMenu.EventToCopy = ev, MenuState.On);
			_menuView.AddItem (AppResources.Duplicate, _ => Repositories.CalendarEventRepository.Default ().Duplicate ((Standard.Domain.CalendarEvent)ev), MenuState.On);
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Show ()
		{
			base.Show ();
		}
	}
}
