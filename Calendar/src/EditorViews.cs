using Xamarin.Forms;

namespace Calendar
{
	/// <summary>
	/// Editor whose native text view scrolls when the text is longer than the view.
	/// </summary>
	public class ScrollingEditor : Editor
	{
	}

	/// <summary>
	/// Editor for text of several lines.
	/// </summary>
	public class MultilineEditorView : Editor
	{
	}

	/// <summary>
	/// Editor that can be switched to read-only through IsEditable (editable by default).
	/// </summary>
	public class ExtendedEditor : Editor
	{
		public static readonly BindableProperty IsEditableProperty =
			BindableProperty.Create (nameof (IsEditable), typeof (bool), typeof (ExtendedEditor), true);

		public bool IsEditable {
			get => (bool)GetValue (IsEditableProperty);
			set => SetValue (IsEditableProperty, value);
		}
	}
}
