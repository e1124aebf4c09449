using System.Linq;
using UIKit;

namespace Calendar
{
	public static class ViewExtensions
	{
		/// <summary>
		/// The first responder in the view or below it, or null.
		/// </summary>
		public static UIView FirstResponder(this UIView view)
		{
			return view.IsFirstResponder ? view : view.Subviews.Select(FirstResponder).FirstOrDefault(x => x != null);
		}
	}
}
