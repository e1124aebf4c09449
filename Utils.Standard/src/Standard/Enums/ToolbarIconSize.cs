/*
 * Two toolbar icon sizes; Default is zero, which is the enum's default value.
 */
namespace Utils.Standard.Enums
{
    public enum ToolbarIconSize
    {
        Default,
        Large
    }
}
