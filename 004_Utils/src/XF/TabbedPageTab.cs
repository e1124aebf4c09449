using System;
using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// One tab of a tabbed page: Clicked when it becomes the current tab, Unfocused when another
	/// tab takes its place.
	/// </summary>
	public class TabbedPageTab
	{
		public event EventHandler Clicked;
		public event EventHandler Unfocused;

		public TabbedPageTab(TabbedPage tabs, Page page)
		{
			var current = tabs.CurrentPage == page;
			tabs.CurrentPageChanged += (s, e) =>
			{
				if (tabs.CurrentPage == page)
					Clicked?.Invoke(page, EventArgs.Empty);
				else if (current)
					Unfocused?.Invoke(page, EventArgs.Empty);
				current = tabs.CurrentPage == page;
			};
		}
	}

	public static class RelativeLayoutExtensions
	{
		/// <summary>
		/// In a relative layout the view spans the parent's width; elsewhere nothing changes.
		/// </summary>
		public static void AddRelativeLayoutConstraints(this View view, VisualElement parent)
		{
			RelativeLayout.SetWidthConstraint(view, Constraint.RelativeToParent(p => p.Width));
		}
	}
}
