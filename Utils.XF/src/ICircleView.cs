using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// A circle element: the native circle takes its outline colour from StrokeElement's background.
	/// </summary>
	public interface ICircleView
	{
		Element StrokeElement { get; }
	}
}
