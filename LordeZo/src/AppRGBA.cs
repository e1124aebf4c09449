namespace LordeZo
{
	/// <summary>
	/// The app's palette: the theme colours of Utils.XF.Configuration (set at launch) and the
	/// status colours of list rows, built from the RGBA presets. The tree gives no alpha for the
	/// "WithAlpha" colours, so they take half; light grey is the web's LightGray.
	/// </summary>
	public static class AppRGBA
	{
		public static RGBA PrimaryColor => Utils.XF.Configuration.Shared.UserAccentColour;
		public static RGBA SecondaryColor => Utils.XF.Configuration.Shared.UserDarkColour;
		public static RGBA White => RGBA.White;
		public static RGBA Black => RGBA.Black;
		public static RGBA Red => RGBA.Red;
		public static RGBA Yellow => RGBA.Yellow;
		public static RGBA RedWithAlpha => RGBA.Red.WithAlpha(0.5f);
		public static RGBA GreenWithAlpha => RGBA.Green.WithAlpha(0.5f);
		public static RGBA LightGreyWithAlpha => new RGBA(211, 211, 211, 0.5f);
		public static RGBA ClearWithAlpha0 => RGBA.Transparent;
	}
}
