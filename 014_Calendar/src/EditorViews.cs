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
}
