/*
 * Lists device orientations, with Undefined first so that it is the default value 0.
 */
namespace LordeZo.Enums
{
	public enum DeviceOrientations
	{
		Undefined,
		Landscape,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight
	}
}
