using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	/// <summary>
	/// Renderer for gradient-filled views; not exported, as an export for View would take the
	/// place of Forms' own renderer for every layout.
	/// </summary>
	public class GradientRenderer : VisualElementRenderer<View>
	{
	}
}
