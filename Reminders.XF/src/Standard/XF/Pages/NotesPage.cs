using System;
using Xamarin.Forms;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Edits a note: the editor starts with what Getter reads and each change goes to Setter.
	/// ModelBindingSource and ModelBindingProperty name where the owner shows the note.
	/// </summary>
	public class NotesPage : ContentPage
	{
		readonly Editor _editor = new Editor();

		public Action<string> Setter { get; set; }
		public Func<string> Getter { get; set; }
		public BindableProperty ModelBindingProperty { get; set; }
		public object ModelBindingSource { get; set; }

		public NotesPage()
		{
			Title = "Notes";
			_editor.TextChanged += (s, e) => Setter?.Invoke(e.NewTextValue);
			Content = _editor;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			_editor.Text = Getter?.Invoke();
		}
	}
}
