/*
 * Serves a SmartService base address on a loopback port through HttpListener. Each request is
 * answered with the next status and XML body queued by Answer. Callers queue one answer per
 * expected request before the client sends them. Requests keeps a line per request, while the
 * method, path, query, content type and body properties hold only the latest request.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Renvenor.Entrapass.SmartService.Client;

namespace Renvenor.Tests.SmartServiceClient
{
    /// <summary>
    /// A SmartService address on a free loopback port that records each request and answers the
    /// queued status and XML bodies in turn.
    /// </summary>
    public sealed class SmartServiceListener : ISystem, IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Pairs of status code and body, handed out in the order they were queued.
        /// </summary>
        private readonly Queue<KeyValuePair<int, string>> answers = new Queue<KeyValuePair<int, string>>();

        public SmartServiceListener()
        {
            // Binding to port 0 lets the system pick a free port. The port is read and released so
            // that HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Uri = new Uri($"http://127.0.0.1:{port}/SmartService/");
            listener.Prefixes.Add(Uri.AbsoluteUri);
            listener.Start();
            // Only one accept is pending at a time; OnRequest starts the next one.
            listener.BeginGetContext(OnRequest, null);
        }

        public Uri Uri { get; }

        public string Username => "admin";

        public string Password => "admin";

        /// <summary>
        /// One entry per request, made of the method and the path with its query.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>
        /// This property and the four after it are overwritten by every request, so they describe
        /// only the last one.
        /// </summary>
        public string Method { get; private set; }

        public string Path { get; private set; }

        public NameValueCollection Query { get; private set; }

        public string ContentType { get; private set; }

        public string Body { get; private set; }

        /// <summary>
        /// Every request consumes one queued answer, so one call is needed for each request the
        /// client will send.
        /// </summary>
        public void Answer(int status, string xml)
        {
            answers.Enqueue(new KeyValuePair<int, string>(status, xml));
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                // Once Dispose closes the listener, the pending callback still fires and
                // EndGetContext throws. Returning here ends the accept loop without starting
                // another.
                context = listener.EndGetContext(result);
            }
            catch (Exception)
            {
                return;
            }

            // The next accept starts before this request is handled, so requests keep being
            // accepted while this one is answered.
            listener.BeginGetContext(OnRequest, null);
            var request = context.Request;
            Method = request.HttpMethod;
            Path = request.Url.AbsolutePath;
            Query = request.QueryString;
            ContentType = request.ContentType;
            using (var reader = new StreamReader(request.InputStream))
            {
                Body = reader.ReadToEnd();
            }

            Requests.Add(Method + " " + request.Url.PathAndQuery);
            // Dequeue throws when the queue is empty, so a request with no queued answer gets no
            // response.
            var answer = answers.Dequeue();
            var bytes = Encoding.UTF8.GetBytes(answer.Value);
            context.Response.StatusCode = answer.Key;
            context.Response.ContentType = "application/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
