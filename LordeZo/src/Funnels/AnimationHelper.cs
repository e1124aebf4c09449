namespace LordeZo
{
	/// <summary>
	/// Animation helper handed to AnimateFunnel.
	/// </summary>
	public class AnimationHelper
	{
	}
}
