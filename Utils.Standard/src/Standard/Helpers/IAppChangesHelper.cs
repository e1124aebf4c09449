/*
 * Pairs a settable ShowChanges action with a Show method, so callers can assign the action from
 * outside.
 */
using System;
using System.Runtime.CompilerServices;

namespace Utils.Standard.Helpers
{
    public interface IAppChangesHelper
    {
        Action ShowChanges { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Show();
    }
}
