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
    }
}
