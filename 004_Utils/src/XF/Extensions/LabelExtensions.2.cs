using Autofac;
using LordeZo;
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	/// <summary>
	/// Static, so it can hold extension methods for Label.
	/// </summary>
	public static class LabelExtensions
	{
	}
}
