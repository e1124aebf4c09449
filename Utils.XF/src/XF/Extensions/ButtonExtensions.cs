/*
 * Declares a static class in Utils.XF.Extensions that holds no members.
 */
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class ButtonExtensions
	{
	}
}
