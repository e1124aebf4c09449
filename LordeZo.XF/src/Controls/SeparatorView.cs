using Xamarin.Forms;

namespace LordeZo.XF.Controls
{
	/// <summary>
	/// A one-point high line between parts of a page.
	/// </summary>
	public class SeparatorView : BoxView
	{
		public SeparatorView()
		{
			HeightRequest = 1;
			Color = Color.LightGray;
			HorizontalOptions = LayoutOptions.FillAndExpand;
		}
	}
}
