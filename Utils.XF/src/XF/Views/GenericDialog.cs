using System.Linq;
using Xamarin.Forms;

namespace Utils.XF.Views
{
	/// <summary>
	/// A modal dialog: its title in a header of the given height over the content. A tap on the
	/// dialog closes it.
	/// </summary>
	public class GenericDialog : ContentPage
	{
		public GenericDialog(string title, double headerHeight, View content)
		{
			Title = title;
			var header = new Label
			{
				Text = title,
				HeightRequest = headerHeight,
				FontAttributes = FontAttributes.Bold,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.End
			};
			var close = new TapGestureRecognizer();
			close.Tapped += async (s, e) =>
			{
				if (Navigation.ModalStack.Contains(this))
					await Navigation.PopModalAsync();
			};
			Content = new StackLayout { Spacing = 0, Children = { header, content }, GestureRecognizers = { close } };
		}
	}
}
