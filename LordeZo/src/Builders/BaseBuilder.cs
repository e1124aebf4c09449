/*
 * Base for fluent builders of an entity type. The self-referencing constraint lets a derived
 * builder name its own type as TBuilder, and Target stores the entity being built.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo.Builders
{
	public abstract class BaseBuilder<TBuilder, TEntity> where TBuilder : BaseBuilder<TBuilder, TEntity>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		TEntity _target;

		protected TEntity Target
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _target = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BaseBuilder(bool createTarget = true)
		{
		}
	}
}
