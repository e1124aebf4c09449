using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class BaseViewCellExtensions
	{
		/// <summary>
		/// Returns the cell unchanged and ignores the accessory, which keeps the fluent chain going.
		/// </summary>
		public static T Right<T>(this T cell, ViewCellAccessory accessory) where T : BaseViewCell
        {
			return cell;
		}
	}
}
