/*
 * Adds NavigationPage extensions for large titles and sheet presentation, and both return without
 * changing the page.
 */
using LordeZo.Helpers;
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class NavigationPageExtensions
    {
		public static void SetPrefersLargeTitles(this NavigationPage nav, bool value)
		{
		}

		public static void SetPresentationStylePageSheet(this NavigationPage nav)
        {
		}
	}
}
