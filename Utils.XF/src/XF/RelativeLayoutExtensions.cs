using Xamarin.Forms;

namespace Utils.XF
{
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
