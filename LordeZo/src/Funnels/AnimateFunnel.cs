namespace LordeZo
{
	/// <summary>
	/// Funnel for animations, given the AnimationHelper at start-up; nothing in the tree runs one
	/// through it.
	/// </summary>
	public class AnimateFunnel
	{
		public AnimateFunnel(AnimationHelper animationHelper)
		{
		}
	}
}
