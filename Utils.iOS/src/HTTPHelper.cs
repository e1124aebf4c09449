/*
 * Gives shared code a way to open URLs in the system and to send web requests. LoadURL opens the
 * URL on the main thread. The WebRequest methods wrap each response in HttpWebResponseWrapper.
 * SendAsync goes through one HttpClient that lives as long as this helper.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.HTTPHelper))]

namespace Utils
{
    public class HTTPHelper : IHTTPHelper
    {
        [iOS.InsertLineNumbers]
        public void LoadURL(string url)
        {
            // Opening a URL is UIKit work, so it is queued on the main thread and callers may use
            // this from any thread.
            Device.BeginInvokeOnMainThread(() => {
                UIApplication.SharedApplication.OpenUrl(new Foundation.NSUrl(url));
            });
        }
        
        #region Private helpers
        /// <summary>
        /// One client per helper, shared by every SendAsync call rather than built per request.
        /// </summary>
        private HttpClient _client = new HttpClient();

        [iOS.InsertLineNumbers]
        private async Task<HttpResponseMessage> LoadNativeHttp(HttpRequestMessage message)
        {
            return await this._client.SendAsync(message);
        }
        [iOS.InsertLineNumbers]
        private async Task<IWebResponse> LoadNative(WebRequest request)
        {
            var response = await request.GetResponseAsync();
            // A response that isn't an HttpWebResponse is wrapped as null by the as-cast.
            return new HttpWebResponseWrapper(response as HttpWebResponse);
        }
        #endregion

        public Task<IWebResponse> GetResponseAsync(WebRequest request) => LoadNative(request);

        /// <summary>
        /// Blocking form of the same wrapping; it waits on the request on the calling thread.
        /// </summary>
        public IWebResponse GetResponse(WebRequest request) => new HttpWebResponseWrapper(request.GetResponse() as HttpWebResponse);

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage message) => LoadNativeHttp(message);
    }
}
