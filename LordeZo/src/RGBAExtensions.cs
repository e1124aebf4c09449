namespace LordeZo
{
	/// <summary>
	/// Turns an RGBA into a Xamarin.Forms colour.
	/// </summary>
	public static class RGBAExtensions
	{
		public static Xamarin.Forms.Color ToColor(this RGBA color) => color.ToXFColor();

		public static Xamarin.Forms.Color ToXFColor(this RGBA color)
		{
			return Xamarin.Forms.Color.FromRgba(color.R, color.G, color.B, (int)(color.A * 255));
		}
	}
}
