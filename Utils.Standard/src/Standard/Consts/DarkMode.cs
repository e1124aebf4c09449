/*
 * Exposes a fixed percentage value of 33 through a read-only property.
 */
namespace Utils.Standard.Consts
{
    public static class DarkMode
    {
        public static int Percent { get => 33; }
    }
}
