using System;
using System.Linq;
using System.Resources;
using Xamarin.Forms;

namespace Utils.XF.Views
{
	/// <summary>
	/// A page with a title, a message and buttons.
	/// </summary>
	public interface IInfoPage
	{
		string Title { set; }

		string Message { set; }

		void AddAttribution(System.Resources.ResourceManager resources);

		void AddButton(string text, double fontScale, Action action);
	}

	public enum PointerPosition
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	/// <summary>
	/// Shows a message with buttons under it; a button runs its action and closes the page.
	/// </summary>
	public class InfoPage : ContentPage, IInfoPage
	{
		readonly Label _message = new Label { HorizontalTextAlignment = TextAlignment.Center };
		readonly StackLayout _stack = new StackLayout { Padding = new Thickness(20), Spacing = 12 };

		public InfoPage()
		{
			var title = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center };
			title.SetBinding(Label.TextProperty, new Xamarin.Forms.Binding(nameof(Title), source: this));
			_stack.Children.Add(title);
			_stack.Children.Add(_message);
			Content = new ScrollView { Content = _stack };
		}

		public string Message
		{
			set => _message.Text = value;
		}

		public void AddAttribution(System.Resources.ResourceManager resources)
		{
			_stack.Children.Add(new Label { Text = resources.GetString("Attribution"), FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });
		}

		/// <summary>
		/// fontScale multiplies the standard button text size. The page closes before the action
		/// runs, so a page the action shows stays.
		/// </summary>
		public void AddButton(string text, double fontScale, Action action)
		{
			var button = new Button { Text = text, FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Button)) * fontScale };
			button.Clicked += async (s, e) =>
			{
				if (Navigation.ModalStack.Contains(this))
					await Navigation.PopModalAsync();
				action();
			};
			_stack.Children.Add(button);
		}
	}

	/// <summary>
	/// An info page shown as a popup pointing at a view; it shows as a modal page, so the view and
	/// PointerPosition are not read.
	/// </summary>
	public class PopupButtonPage : InfoPage
	{
		public PopupButtonPage(View view)
		{
		}

		public PointerPosition PointerPosition { get; set; }

		public void ShowPopupPage(bool animated)
		{
			Application.Current.MainPage.Navigation.PushModalAsync(this, animated);
		}
	}
}
