/*
 * Turns an IQueryBuilder into an observable web request. Each Subscribe builds a new request from
 * the builder's current settings. Non-HTTP requests skip all HTTP settings. GET and DELETE go
 * straight to the response. Other methods first copy the builder's body stream into the request
 * stream and only then ask for the response, through the same pipeline. HTTP replies are wrapped
 * in QueryResponse with their status code, and error statuses are handled according to
 * builder.InterceptStatusCode.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using System.Diagnostics;
using System.Net.Browser;
using System.Web;
using System;

namespace Indeed.Query
{
    internal class Query : IQuery
    {
        public Query(IQueryBuilder builder)
        {
            this.builder = builder;
        }
        /// <summary>
        /// Nothing is sent until an observer subscribes, and each subscription sends its own
        /// request.
        /// </summary>
        public IDisposable Subscribe(IObserver<QueryResponse> observer)
        {
            var webRequest = WebRequest.Create(builder.Uri);
            // A file address (the desktop program's own folder, where its ServerConfig.xml lies) is
            // read as it is: no HTTP status, a missing file comes as the error.
            if (!(webRequest is HttpWebRequest))
            {
                // The status is fixed at 200 (OK), and the builder's method, cookies, headers and
                // credentials are not applied on this path.
                return webRequest.AsObservableResponse()
                    .SubscribeOn(Scheduler.ThreadPool)
                    .Select(r => new QueryResponse(r.Headers, r.GetResponseStream(), r.ContentLength, (int) HttpStatusCode.OK))
                    .Subscribe(observer);
            }

            var request = (HttpWebRequest) webRequest;
            request.Method = builder.Method;

            if (builder.ContentType != null) request.ContentType = builder.ContentType;
            
            // A cookie container is attached only when there are cookies, and each cookie is bound
            // to the request's own address.
            if(builder.Cookies.Any())
            {
                var cookieContainer = new CookieContainer();
                foreach (var cookie in builder.Cookies)
                    cookieContainer.Add(request.RequestUri, new Cookie(cookie.Key, cookie.Value));

                request.CookieContainer = cookieContainer;
            }
            
            foreach (var header in builder.Headers)
            {
                request.Headers[header.Key] = header.Value;
            }
            
            if (builder.Credentials != null) request.Credentials = builder.Credentials;

            // A factory rather than an observable built now, so for body-carrying methods the
            // response is requested only inside SelectMany, after the body is copied.
            Func<IObservable<QueryResponse>> responseBuilder = () =>
                                                               request.AsObservableResponse(builder.InterceptStatusCode)
                                                                   .SubscribeOn(Scheduler.ThreadPool).Busy()
                                                                   .Select(r => new QueryResponse(r.Headers,
                                                                                                  r.GetResponseStream(),
                                                                       r.ContentLength,
                                                                       (int) r.StatusCode));

            // Exact, case-sensitive comparison: any other method, including POST, PUT or lowercase
            // "get", takes the body path below.
            if (builder.Method == "GET" || builder.Method == "DELETE")
            {
                return responseBuilder()
                    .Do(_ => Debug.WriteLine("Downloading " + builder.Uri))
                    .Subscribe(observer);
            }
            else
            {
                var builderStream = builder.GetRequestStream();

                // Form parameters are written only if the builder supplied no body; keys and values
                // are form-encoded here, as Param encodes query values.
                if (builderStream.Length == 0 && builder.PayloadParameters.Any())
                {
                    var requestString = string.Join("&", builder.PayloadParameters.Select(kvp => string.Format("{0}={1}", HttpUtility.UrlEncode(kvp.Key), HttpUtility.UrlEncode(kvp.Value))));
                    var bytes = Encoding.UTF8.GetBytes(requestString);
                    builderStream.Write(bytes, 0, bytes.Length);
                    builderStream.Seek(0,SeekOrigin.Begin);
                }

                // Set even for an empty body: without it Mono sends no Content-Length, and the
                // server refuses a body-less PUT or POST (411).
                request.ContentLength = builderStream.Length - builderStream.Position;
                // The request stream comes first; the builder stream's remaining bytes are copied
                // into it, and both streams are disposed before the response is requested.
                return
                    request.AsObservableRequest()
                        .SubscribeOn(Scheduler.ThreadPool)
                        .Do(_ => Debug.WriteLine("Downloading " + builder.Uri))
                        .Busy()
                        .Do(requestStream =>
                                {
                                    using (requestStream)
                                    using (builderStream) builderStream.CopyTo(requestStream);
                                }).SelectMany(s => responseBuilder()).Subscribe(observer);
            }
        }

        /// <summary>
        /// Set once in the constructor and read afresh on every Subscribe, so later changes to the
        /// builder affect later subscriptions.
        /// </summary>
        private  IQueryBuilder builder;
    }
}
