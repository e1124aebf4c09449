using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// A view with a rounded, coloured border; views such as EnhancedLabel store their border in
	/// these properties for the renderer to draw.
	/// </summary>
	public class FrameView : ContentView
	{
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(double), typeof(FrameView), 0d);
		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(float), typeof(FrameView), 0f);
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(FrameView), Color.Default);
	}
}
