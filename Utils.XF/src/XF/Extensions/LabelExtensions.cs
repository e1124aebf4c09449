/*
 * Declares a static IColorModeHelper field and no extension methods.
 */
using Autofac;
using LordeZo;
using LordeZo.Helpers;
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class LabelExtensions
	{
		static IColorModeHelper _colorModeHelper;
	}
}
