using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class BaseViewCellExtensions
	{
		/// <summary>
		/// Returns d unchanged and ignores v, which keeps the fluent chain going.
		/// </summary>
		public static T Right<T>(this T d, ViewCellAccessory v) where T : BaseViewCell
        {
			return d;
		}
	}
}
