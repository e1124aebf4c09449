using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// The background half of ShadedContentView: a top-to-bottom gradient from FromColor to
	/// ToColor.
	/// </summary>
	public partial class ShadedContentView
	{
		readonly ShadeBrush _bg = new ShadeBrush();

		class ShadeBrush : LinearGradientBrush
		{
			public ShadeBrush()
			{
				StartPoint = new Point(0, 0);
				EndPoint = new Point(0, 1);
				GradientStops.Add(new GradientStop(Color.Transparent, 0));
				GradientStops.Add(new GradientStop(Color.Transparent, 1));
			}

			public Color FromColor { set => GradientStops[0].Color = value; }
			public Color ToColor { set => GradientStops[1].Color = value; }
		}
	}
}
