using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
	/// <summary>
	/// Renderer registered at start-up for gradient-filled views.
	/// </summary>
	public class GradientRenderer : VisualElementRenderer<View>
	{
	}
}
