using System.Runtime.CompilerServices;

namespace Utils
{
	/// <summary>
	/// Self-referencing generic constraint, so each derived builder names itself as TBuilder and
	/// can return its own type from shared steps.
	/// </summary>
	public abstract class BaseBuilder<TBuilder, TEntity> where TBuilder: BaseBuilder<TBuilder, TEntity>
	{
		private TEntity _target;

		protected virtual TEntity Target { [MethodImpl(MethodImplOptions.NoInlining)]set {; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseBuilder (bool createTarget = true)
		{
			
		}
	}
}
