/*
 * Wraps an HTTP reply as a status code plus a body stream. Because it is IDisposable, each
 * response should be disposed once it has been read.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace Utils
{
    public interface IWebResponse : IDisposable
    {
            HttpStatusCode StatusCode { [MethodImpl(MethodImplOptions.NoInlining)] get; }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            Stream GetResponseStream();
    }
}
