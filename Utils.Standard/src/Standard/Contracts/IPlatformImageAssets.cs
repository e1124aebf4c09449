/*
 * Declares fetching an image from a uri as a Stream; size defaults to 2000.
 */
using System.Runtime.CompilerServices;
using System.IO;

namespace Utils.Standard.Contracts
{
    public interface IPlatformImageAssets
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Stream Fetch(string uri, int size = 2000);
    }
}
