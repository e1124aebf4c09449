/*
 * Declares HTTP access in two styles: WebRequest calls answered with IWebResponse, either
 * synchronously or as a Task, and HttpRequestMessage calls answered with HttpResponseMessage.
 * LoadURL takes a bare string.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Utils
{

    public interface IHTTPHelper
    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            Task<IWebResponse> GetResponseAsync(WebRequest request);

            [MethodImpl(MethodImplOptions.NoInlining)]
            IWebResponse GetResponse(WebRequest request);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void LoadURL(string url);

            [MethodImpl(MethodImplOptions.NoInlining)]
            Task<HttpResponseMessage> SendAsync(HttpRequestMessage message);
    }
}
