/*
 * Two toolbar icon colours; Gray is zero and therefore the default.
 */
namespace Utils
{
    public enum ToolbarIconColor
    {
        Gray,
        White
    }
}
