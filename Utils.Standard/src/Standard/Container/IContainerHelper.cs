using System;
using System.Runtime.CompilerServices;

namespace Utils.Standard.Container
{
    /// <summary>
    /// Resolves service instances by type.
    /// </summary>
    public interface IContainerHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Resolve<T>();

        /// <summary>
        /// The same as Resolve.
        /// </summary>
        T GetInstance<T>();

        /// <summary>
        /// Resolves T and lets setup prepare it before it is returned.
        /// </summary>
        T GetInstance<T>(Action<T> setup);
    }
}
