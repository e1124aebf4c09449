namespace LordeZo.Helpers
{
    public class ColorModeHelper : BaseColorModeHelper
    {
        /// <summary>
        /// Left empty, so a colour mode change has no effect here.
        /// </summary>
        protected override void ColorModeChanged()
        {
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
