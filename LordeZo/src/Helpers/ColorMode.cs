/*
 * Names the colour modes light, dark and Auto, with LightMode first as the default value 0.
 */
namespace LordeZo.Helpers
{
	public enum ColorMode
	{
		LightMode,
		DarkMode,
		Auto
	}
}
