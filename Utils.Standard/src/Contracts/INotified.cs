/*
 * Declares a single parameterless callback, Notified, for implementers to expose.
 */
using System.Runtime.CompilerServices;

namespace Utils.Contracts
{
    public interface INotified
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Notified();
    }
}
