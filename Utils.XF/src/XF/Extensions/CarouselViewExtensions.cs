/*
 * Declares a static class in Utils.XF.Extensions that holds no members.
 */
using LordeZo;
using Autofac;
using allano.Translations;
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class CarouselViewExtensions
	{
	}
}
