using System;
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

		protected virtual TEntity Target { [MethodImpl(MethodImplOptions.NoInlining)]set { _target = value; } }

		/// <summary>
		/// Whether a save step stores the target.
		/// </summary>
		protected bool is_save = true;

		/// <summary>
		/// Applies the step to the target and returns the builder, so steps chain.
		/// </summary>
		protected TBuilder Then(Action<TEntity> step)
		{
			step(_target);
			return (TBuilder)this;
		}

		protected TBuilder Thenif(bool condition, Action<TEntity> step)
		{
			return condition ? Then(step) : (TBuilder)this;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseBuilder (bool createTarget = true)
		{
			
		}
	}
}
