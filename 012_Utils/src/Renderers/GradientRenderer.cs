using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(View), typeof(Utils.GradientRenderer))]

namespace Utils
{
	/// <summary>
	/// Renderer registered at start-up for gradient-filled views.
	/// </summary>
	public class GradientRenderer : VisualElementRenderer<View>
	{
	}
}
