/*
 * Tests QueryBuilder in two ways. Its Uri must join endpoints with slashes and append form-encoded
 * parameters. A query sent to a local HttpListener must post its payload and read a reply too
 * large for one read, and on a 404 it must either yield the status, with CatchExceptions, or fail
 * with a WebException. Each request is answered by Serve on a background task. That task is
 * started before the query so the listener is already waiting, and awaited after it so any
 * server-side failure surfaces in the test.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Indeed.Query;
using Xunit;

namespace Renvenor.Tests.Indeed
{
    public class QueryBuilderTests
    {
        [Fact]
        public void UriJoinsEndpointsAndEncodedParameters()
        {
            var builder = QueryBuilder.Create("https://server:8801/SmartService")
                .Endpoint("Cards")
                .Endpoint("42")
                .Param("filter", "a b&c/d")
                .Param("sdkey", "k");

            // Spaces become '+', and '&' and '/' are percent-encoded with lowercase hex, so the
            // value neither starts a second parameter nor adds a path segment.
            Assert.Equal("https://server:8801/SmartService/Cards/42?filter=a+b%26c%2fd&sdkey=k", builder.Uri.AbsoluteUri);
            // A base address that already has a query gets further parameters joined with '&', not
            // a second '?'.
            Assert.Equal("https://server:8801/s?x=1&y=2", QueryBuilder.Create("https://server:8801/s?x=1").Param("y", "2").Uri.AbsoluteUri);
        }

        /// <summary>
        /// 300000 characters make the reply far larger than one stream read, so a client that stops
        /// after its first read returns a truncated string and the equality check fails.
        /// </summary>
        private static readonly string Padding = new string('x', 300000);

        /// <summary>
        /// Port 0 lets the system choose an unused loopback port, which is released at once for the
        /// HttpListener to take.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Serves one request: answers 404 for /missing, otherwise echoes method, path and body,
        /// padded so that the reply takes more than one read.
        /// </summary>
        private static Task Serve(HttpListener listener)
        {
            return Task.Run(() =>
            {
                var context = listener.GetContext();
                var request = context.Request;
                string body;
                using (var reader = new StreamReader(request.InputStream))
                    body = reader.ReadToEnd();
                // The echo is "METHOD path body" followed by the padding, for example "POST
                // /SmartService/Cards name=Ann" and then 300000 x characters.
                var reply = Encoding.UTF8.GetBytes(request.HttpMethod + " " + request.Url.PathAndQuery + " " + body + Padding);
                context.Response.StatusCode = request.Url.AbsolutePath.EndsWith("missing") ? 404 : 200;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
        }

        [Fact]
        public async Task QuerySendsPayloadReadsWholeReplyAndReturnsErrorStatusOnlyWhenCatchingExceptions()
        {
            // HttpListener prefixes must end with '/', hence the trailing slash after
            // SmartService.
            var url = "http://127.0.0.1:" + FreePort() + "/SmartService/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();

                var served = Serve(listener);
                var text = await QueryBuilder.Create(url).Endpoint("Cards").Post().PayloadParam("name", "Ann")
                    .ToQuery().ToStringEntity().Timeout(TimeSpan.FromSeconds(20));
                await served;
                Assert.Equal("POST /SmartService/Cards name=Ann" + Padding, text);

                served = Serve(listener);
                var status = await QueryBuilder.Create(url).Endpoint("missing").CatchExceptions()
                    .ToQuery().Select(r => r.StatusCode).Timeout(TimeSpan.FromSeconds(20));
                await served;
                Assert.Equal(404, status);

                served = Serve(listener);
                // Without CatchExceptions the same 404 must surface as a WebException whose Status
                // is ProtocolError.
                var error = await Assert.ThrowsAsync<WebException>(async () => await QueryBuilder.Create(url).Endpoint("missing")
                    .ToQuery().Timeout(TimeSpan.FromSeconds(20)));
                await served;
                Assert.Equal(WebExceptionStatus.ProtocolError, error.Status);
            }
        }
    }
}
