/*
 * Two display modes; LightMode is zero and is therefore the default value.
 */
namespace Utils.Standard.Enums
{
    public enum LightDarkMode
    {
        LightMode,
        DarkMode
    }
}
