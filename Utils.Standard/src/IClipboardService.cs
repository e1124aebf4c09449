/*
 * Declares one operation that places a given string on the clipboard.
 */
using System.Runtime.CompilerServices;

namespace Utils 
{
    public interface IClipboardService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CopyToClipboard(string text);
    }
}
