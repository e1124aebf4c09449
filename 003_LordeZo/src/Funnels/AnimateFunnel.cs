namespace LordeZo
{
	/// <summary>
	/// Funnel for animations, run through the AnimationHelper it is given.
	/// </summary>
	public class AnimateFunnel
	{
		readonly AnimationHelper _animationHelper;

		public AnimateFunnel(AnimationHelper animationHelper)
		{
			_animationHelper = animationHelper;
		}
	}
}
