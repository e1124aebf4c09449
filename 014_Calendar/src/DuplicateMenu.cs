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
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DuplicateMenu (IEvent ev, UIKit.UIViewController controller)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Show ()
		{
		}
	}
}
