using System.Linq;
using UIKit;

namespace Calendar
{
	public static class ViewExtensions
	{
		/// <summary>
		/// The first view of the type in the view or below it, or null.
		/// </summary>
		public static T Find<T>(this UIView view) where T : UIView
		{
			return view as T ?? view.Subviews.Select(Find<T>).FirstOrDefault(x => x != null);
		}
	}
}
