using Xamarin.Forms;

namespace LordeZo.XF
{
	/// <summary>
	/// Bold header line above a group of options.
	/// </summary>
	public class WellerelOptionsHeader : Label
	{
		public WellerelOptionsHeader(string text)
		{
			Text = text;
			FontAttributes = FontAttributes.Bold;
			Margin = new Thickness(15, 10);
		}
	}
}
