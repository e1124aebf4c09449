using LordeZo;

namespace Calendar.Day
{
    /// <summary>
    /// Static slots for a copied background colour and image. Both are set-only from outside.
    /// </summary>
    public static class Copy
    {
        private static RGBA _backgroundColorCopy;
        public static RGBA BackgroundColorCopy { set => _backgroundColorCopy = value; }
        private static string _backgroundImageCopy;
        public static string BackgroundImageCopy {set => _backgroundImageCopy = value; }
    }
}
