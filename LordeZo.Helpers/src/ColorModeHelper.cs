namespace LordeZo.Helpers
{
    public class ColorModeHelper : BaseColorModeHelper
    {
        /// <summary>
        /// Starts in the mode the settings hold.
        /// </summary>
        public ColorModeHelper()
        {
            InternalColorMode = Utils.InternalSettings.ColorMode;
        }

        /// <summary>
        /// The settings keep the new mode, so the next launch starts in it.
        /// </summary>
        protected override void ColorModeChanged()
        {
            Utils.InternalSettings.ColorMode = ColorMode;
            Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
        }

        protected override ColorMode Default() => ColorMode.LightMode;

        /// <summary>
        /// Auto follows the theme the device asks for.
        /// </summary>
        public override T If<T>(T light, T dark)
        {
            if (ColorMode == ColorMode.DarkMode)
                return dark;
            if (ColorMode == ColorMode.Auto && Xamarin.Forms.Application.Current?.RequestedTheme == Xamarin.Forms.OSAppTheme.Dark)
                return dark;
            return light;
        }
    }
}
