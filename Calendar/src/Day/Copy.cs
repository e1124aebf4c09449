using LordeZo;

namespace Calendar.Day
{
    /// <summary>
    /// Static slots for a copied background colour and image. Both are set-only from outside; they
    /// are kept where the paste reads them, the colour as #RRGGBB text (empty for none).
    /// </summary>
    public static class Copy
    {
        public static RGBA BackgroundColorCopy { set => systemSettings.BackgroundColor = value == null ? "" : $"#{value.R:X2}{value.G:X2}{value.B:X2}"; }
        public static string BackgroundImageCopy { set => systemSettings.BackgroundImage = value; }
    }
}
