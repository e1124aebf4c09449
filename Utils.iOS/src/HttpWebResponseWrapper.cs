/*
 * Puts an HttpWebResponse behind IWebResponse, passing through its status code and body stream,
 * and disposes the response along with the wrapper.
 */
using System;
using System.Net;

namespace Utils
{
    public class HttpWebResponseWrapper : IWebResponse, IDisposable
    {
        public HttpWebResponseWrapper(HttpWebResponse response)
        {
            this._response = response;
        }

        public HttpStatusCode StatusCode
        {
            get
            {
                return this._response.StatusCode;
            }
        }

        [iOS.InsertLineNumbers]
        public void Dispose()
        {
            // The null check lets a wrapper around a null response be disposed, although
            // StatusCode and GetResponseStream would still fail on it.
            this._response?.Dispose();
        }

        public System.IO.Stream GetResponseStream() => this._response.GetResponseStream();

        private HttpWebResponse _response;
    }
}
