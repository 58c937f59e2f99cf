/*
 * Base of the SmartService commands: a subclass builds its query in Execute and passes it to
 * SelectResponse. SelectResponse awaits the first response and sends error statuses and failures
 * through Fault or the no-answer path. Otherwise it hands the response to the subclass's selector
 * and disposes the body. Helpers write and read namespace-free XML and map file extensions to the
 * server's picture formats.
 */
using System;
using System.IO;
using System.Net;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Rest;

namespace Renvenor.Entrapass.SmartService
{
    /// <summary>
    /// One SmartService call. A fault the server answers (a StandardFault body) comes out as
    /// RestResponseException of StandardErrorDTO, another error status as RestException, and a
    /// call that gets no answer as RestResponseException of ExceptionRestResponse.
    /// </summary>
    internal abstract class BaseEntrapassRest<T>
    {
        internal abstract Task<T> Execute(CancellationToken ct, string endPoint);

        /// <summary>
        /// requestContent is a delegate, so the request text is built only when a fault is
        /// reported; a timeout of zero, the default, leaves the query without one.
        /// </summary>
        protected async Task<T> SelectResponse(IQuery query, string requestUrl, Func<string> requestContent,
            Func<QueryResponse, T> selectResponse, TimeSpan timeout = default(TimeSpan))
        {
            QueryResponse response;
            try
            {
                // FirstAsync waits for the query's first value; with Timeout, silence past the
                // limit raises TimeoutException, which the general catch below reports as no
                // answer.
                response = await (timeout > TimeSpan.Zero ? query.Timeout(timeout) : query).FirstAsync();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse httpResponse)
            {
                // A WebException that carries an HTTP response means the server did answer, so its
                // body is read as a possible fault and the exception is kept as the cause.
                throw Fault(httpResponse.GetResponseStream(), (int)httpResponse.StatusCode, requestUrl, requestContent, ex);
            }
            catch (Exception ex)
            {
                // No answer: refused, timed out, or (with CatchExceptions) a null response.
                throw new RestResponseException<ExceptionRestResponse>(ex.Message, RestResponse<T>.Exception(ex, 0));
            }

            // A response that arrives without an exception can still carry a status of 400 or
            // more, which gets the same fault handling with no cause.
            if (response.StatusCode >= 400)
            {
                throw Fault(response.Stream, response.StatusCode, requestUrl, requestContent, null);
            }

            // The body is disposed when the selector returns, so the selector must finish reading
            // it first.
            using (response.Stream)
            {
                return selectResponse(response);
            }
        }

        private static Exception Fault(Stream body, int statusCode, string requestUrl, Func<string> requestContent, Exception cause)
        {
            using (body)
            {
                // The body is read to text once so it can be tried as a StandardErrorDTO and,
                // failing that, become the message of a WebException; XmlSerializer reports text
                // that is not that XML as InvalidOperationException.
                var text = new StreamReader(body).ReadToEnd();
                StandardErrorDTO fault;
                try
                {
                    fault = DeserializeWithoutNamespaces<StandardErrorDTO, StandardErrorDTO>(new MemoryStream(Encoding.UTF8.GetBytes(text)));
                }
                catch (InvalidOperationException)
                {
                    return new RestException(cause ?? new WebException(text), (HttpStatusCode)statusCode);
                }

                fault.RequestUrl = requestUrl;
                fault.RequestContent = requestContent();
                return new RestResponseException<StandardErrorDTO>(fault.Message, fault);
            }
        }

        protected static Stream SerializeWithoutNamespaces<TDto>(TDto dto)
        {
            var stream = new MemoryStream();
            var namespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to the empty namespace stops XmlSerializer from adding its
            // xsi and xsd declarations to the root element.
            namespaces.Add(string.Empty, string.Empty);
            // No byte-order mark is written, and CloseOutput false keeps the memory stream open
            // after the writer is disposed, so it can be rewound and returned.
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
            {
                new XmlSerializer(typeof(TDto)).Serialize(writer, dto, namespaces);
            }

            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Element names are matched without their namespaces.
        /// </summary>
        protected static TResult DeserializeWithoutNamespaces<TDto, TResult>(Stream stream)
        {
            using (var reader = new XmlTextReader(stream) { Namespaces = false })
            {
                // The object read must be a TResult at runtime, or the cast throws
                // InvalidCastException.
                return (TResult)new XmlSerializer(typeof(TDto)).Deserialize(reader);
            }
        }

        /// <summary>
        /// The server's name of a picture format, from a file extension with its dot (".jpg");
        /// an unknown or empty extension gives "jpg".
        /// </summary>
        protected static string GetPictureFormat(string extension)
        {
            // Upper-casing makes the match case-blind, so ".Png" gives "png"; a null extension
            // throws here.
            switch (extension.ToUpperInvariant())
            {
                case ".BMP":
                    return "bmp";
                case ".GIF":
                    return "gif";
                case ".PNG":
                    return "png";
                case ".TIF":
                case ".TIFF":
                    return "tiff";
                default:
                    return "jpg";
            }
        }
    }
}
