/*
 * Wraps WebRequest's Begin/End asynchronous calls as observables with FromAsyncPattern. Because
 * the function it returns is invoked at once, the Begin call starts when these methods are called,
 * not when someone subscribes. The HttpWebRequest overloads add a Catch on WebException that
 * decides whether an HTTP error arrives as a response or as an error.
 */
using System.IO;
using System.Net;
using System.Reactive.Linq;

namespace System.Net
{
    public static class WebRequestExtensions
    {
        public static IObservable<WebResponse> AsObservableResponse(this WebRequest request)
        {
            return Observable.FromAsyncPattern<WebResponse>(request.BeginGetResponse, ar => request.EndGetResponse(ar))();
        }

        public static IObservable<HttpWebResponse> AsObservableResponse(this HttpWebRequest request, Func<WebException, IObservable<HttpWebResponse>> interceptStatusCode)
        {
            // Only WebException is caught; interceptStatusCode chooses the sequence that replaces
            // the failed one, and other exceptions pass through as errors.
            return Observable.FromAsyncPattern<HttpWebResponse>(request.BeginGetResponse, ar => (HttpWebResponse) request.EndGetResponse(ar))()
                .Catch(interceptStatusCode);
        }

        private static IObservable<HttpWebResponse> InterceptStatusCode(WebException e)
        {
            // Uses the response carried by the exception, so a 404 arrives as an HttpWebResponse
            // with StatusCode NotFound; a failure without any response, such as a name lookup
            // error, emits null.
            return Observable.Return((HttpWebResponse) e.Response);
        }

        public static IObservable<HttpWebResponse> AsObservableResponse(this HttpWebRequest request)
        {
            return request.AsObservableResponse(InterceptStatusCode);
        }

        /// <summary>
        /// With interceptStatusCode an HTTP error status comes back as a response; without it,
        /// as OnError.
        /// </summary>
        public static IObservable<HttpWebResponse> AsObservableResponse(this HttpWebRequest request, bool interceptStatusCode)
        {
            return interceptStatusCode
                ? request.AsObservableResponse()
                : request.AsObservableResponse(e => Observable.Throw<HttpWebResponse>(e));
        }

        public static IObservable<Stream> AsObservableRequest(this WebRequest request)
        {
            // Yields the request body stream; the caller writes and disposes it before asking for
            // the response.
            return Observable.FromAsyncPattern<Stream>(request.BeginGetRequestStream, ar => request.EndGetRequestStream(ar))();
        }
    }
}
