/*
 * Turns a QueryBuilder's method, address, body stream and content headers into one HttpClient
 * request, then checks the answer and converts its body. Every send goes through SendRequestAsync,
 * which finishes as soon as the headers arrive. The typed and untyped sends then check the answer
 * in ThrowIfFaultAsync, while the handler overload passes the raw answer on unchecked. Body
 * reading sniffs the first character to choose XML or JSON, and XML whose root is in another
 * namespace is read again with the namespaces dropped.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
    /// <summary>
    /// Sends what a QueryBuilder describes. A non-2xx answer whose body is a StandardFault is raised
    /// as the exception of its fault type; any other non-2xx answer as HttpRequestException.
    /// </summary>
    internal sealed class Query : IQuery
    {
        /// <summary>
        /// One client is shared by every Query in the process; each request carries its own
        /// message, so nothing per request is set on the client.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        private readonly QueryBuilder builder;

        public Query(QueryBuilder builder)
        {
            this.builder = builder;
        }

        public async Task SendAsync(CancellationToken cancellationToken)
        {
            using (var response = await SendRequestAsync(cancellationToken).ConfigureAwait(false))
            {
                await ThrowIfFaultAsync(response).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A Stream result is the open body, to be disposed by the caller; byte[] is the body as it
        /// came; other types are read from XML, or from JSON when the body is not XML. An empty
        /// body gives the default of T.
        /// </summary>
        public async Task<T> SendAsync<T>(CancellationToken cancellationToken)
        {
            // The response is not in a using block here because a Stream result must outlive this
            // method; every other path disposes it.
            var response = await SendRequestAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                await ThrowIfFaultAsync(response).ConfigureAwait(false);
            }
            catch
            {
                // On a fault the response is disposed before the exception goes up, since no
                // caller will ever receive it.
                response.Dispose();
                throw;
            }

            if (typeof(T) == typeof(Stream))
            {
                // The open body goes to the caller, who must dispose the stream; the response
                // message is not disposed on this path.
                return (T)(object)await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            }

            using (response)
            {
                var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (typeof(T) == typeof(byte[]))
                {
                    return (T)(object)body;
                }

                return Read<T>(body, response.Content.Headers.ContentType?.MediaType);
            }
        }

        public async Task SendAsync(Action<HttpResponseMessage, Stream> handleResponse, CancellationToken cancellationToken)
        {
            using (var response = await SendRequestAsync(cancellationToken).ConfigureAwait(false))
            using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                // The handler receives the answer whatever its status code, because no fault check
                // runs on this path; the response and the stream are both disposed once the
                // handler returns.
                handleResponse(response, stream);
            }
        }

        private Task<HttpResponseMessage> SendRequestAsync(CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(new HttpMethod(builder.Method), builder.Uri);
            if (builder.RequestStream != null)
            {
                request.Content = new StreamContent(builder.RequestStream);
                if (builder.ContentType != null)
                {
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(builder.ContentType);
                }

                if (builder.ContentLength > 0)
                {
                    request.Content.Headers.ContentLength = builder.ContentLength;
                }
            }

            // ResponseHeadersRead makes the task finish once the headers arrive, which is what
            // lets SendAsync<T> hand back the body as an open stream.
            return Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }

        private static async Task ThrowIfFaultAsync(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            StandardFaultDto fault = null;
            if (IsXml(body))
            {
                try
                {
                    fault = ReadXml<StandardFaultDto>(body);
                }
                catch (InvalidOperationException)
                {
                }
            }

            if (fault == null)
            {
                // With no fault parsed, this throws HttpRequestException for the non-2xx status,
                // so the throw below is only reached when a fault was parsed.
                response.EnsureSuccessStatusCode();
            }

            throw ToException(fault);
        }

        private static SmartServiceExceptionBase ToException(IStandardFault fault)
        {
            // A null or unknown type name falls to the default case, giving the base exception,
            // which still carries the fault.
            switch (fault.Type)
            {
                case "InvalidSession":
                    return new SessionTimeoutException(fault);
                case "NotFound":
                    return new ComponentDoesNotExistException(fault);
                case "OperatorDisabled":
                    return new OperatorDisabledException(fault);
                case "OperatorExpired":
                    return new OperatorExpiredException(fault);
                case "MaxWebLicenses":
                    return new MaxWebLicensesException(fault);
                case "SecurityRestricted":
                    return new SecurityRestrictedException(fault);
                default:
                    return new SmartServiceExceptionBase(fault);
            }
        }

        private static T Read<T>(byte[] body, string mediaType)
        {
            if (body.Length == 0)
            {
                return default(T);
            }

            if (IsXml(body))
            {
                return ReadXml<T>(body);
            }

            var text = Encoding.UTF8.GetString(body);
            // Example: T = string and the body is x wrapped in double quotes. With media type
            // application/json, Json.NET returns x; with text/plain or no media type, the text is
            // returned quotes included.
            if (typeof(T) == typeof(string) && (mediaType == null || mediaType.IndexOf("json", StringComparison.OrdinalIgnoreCase) < 0))
            {
                return (T)(object)text;
            }

            return JsonConvert.DeserializeObject<T>(text);
        }

        private static bool IsXml(byte[] body)
        {
            // Only the first 64 bytes are decoded. Leading whitespace and a byte-order mark are
            // skipped, and the first other character decides. Example: CR LF space then <Fault>
            // counts as XML, a body starting with { does not, and an all-blank body does not.
            foreach (var c in Encoding.UTF8.GetString(body, 0, Math.Min(body.Length, 64)))
            {
                if (!char.IsWhiteSpace(c) && c != '\uFEFF')
                {
                    return c == '<';
                }
            }

            return false;
        }

        /// <summary>
        /// An answer whose root element is in a namespace that T does not name is read again with
        /// the element namespaces left out.
        /// </summary>
        private static T ReadXml<T>(byte[] body)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = XmlReader.Create(new MemoryStream(body)))
            {
                // CanDeserialize checks that the root element's name and namespace match what T
                // expects; on a match, the same reader goes straight on to deserialize.
                if (serializer.CanDeserialize(reader))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }

            // When the root did not match, the body is read again from the start, with element
            // namespaces reported as empty.
            using (var reader = new NamespaceIgnorantXmlReader(new MemoryStream(body)))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        private sealed class NamespaceIgnorantXmlReader : XmlTextReader
        {
            public NamespaceIgnorantXmlReader(Stream stream) : base(stream)
            {
            }

            /// <summary>
            /// Only elements and end elements lose their namespace; attributes and all other nodes
            /// keep theirs.
            /// </summary>
            public override string NamespaceURI =>
                NodeType == XmlNodeType.Element || NodeType == XmlNodeType.EndElement ? string.Empty : base.NamespaceURI;
        }
    }
}
