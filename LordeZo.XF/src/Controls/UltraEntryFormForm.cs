using Xamarin.Forms;
using LordeZo.XF.Controls.UltraControls;

namespace LordeZo.XF.Controls
{
	/// <summary>
	/// A padded form row holding one entry: add Form to the page, use Editor for text and events.
	/// </summary>
	public class UltraEntryFormForm
	{
		public UltraEntry Editor { get; } = new UltraEntry { HorizontalOptions = LayoutOptions.FillAndExpand };

		public View Form { get; }

		public UltraEntryFormForm()
		{
			Form = new ContentView { Padding = new Thickness(15, 6), Content = Editor };
		}
	}
}
