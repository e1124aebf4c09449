/*
 * Declares a static class in Utils.XF.Extensions that holds no members.
 */
using LordeZo;
using Autofac;
using Xamarin.Forms;
using static Xamarin.Forms.Device;

namespace Utils.XF.Extensions
{
	public static class VisualElementExtensions
	{
	}
}
