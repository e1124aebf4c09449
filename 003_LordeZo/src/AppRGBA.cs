namespace LordeZo
{
	/// <summary>
	/// The app's palette: the theme colours set at start-up (Utils.XF.Configuration) and the status
	/// colours of list rows, each built new like the RGBA presets.
	/// </summary>
	public static class AppRGBA
	{
		public static RGBA PrimaryColor => Utils.XF.Configuration.Shared.UserAccentColour;
		public static RGBA SecondaryColor => Utils.XF.Configuration.Shared.UserDarkColour;
		public static RGBA White => RGBA.White;
		public static RGBA Black => RGBA.Black;
		public static RGBA Red => RGBA.Red;
		public static RGBA Yellow => RGBA.Yellow;
		public static RGBA RedWithAlpha => new RGBA(255, 0, 0, 0.5f);
		public static RGBA GreenWithAlpha => new RGBA(0, 255, 0, 0.5f);
		public static RGBA LightGreyWithAlpha => new RGBA(211, 211, 211, 0.5f);
		public static RGBA ClearWithAlpha0 => new RGBA(0, 0, 0, 0);
	}
}
