using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// One call of the Entrapass REST server. Its answer comes back as an IRestResponse: what the
    /// selector makes of the reply, a StandardErrorDTO when the server answers with a fault, or an
    /// ExceptionRestResponse when the call fails without one; errors never come as exceptions.
    /// </summary>
    public abstract class BaseEntrapassRest
    {
        public abstract IAsyncData<IRestResponse> Execute(string endPoint);

        /// <summary>
        /// The address and the request body are kept on the StandardErrorDTO of a fault.
        /// </summary>
        protected IAsyncData<IRestResponse> SelectResponse(IQuery query, string uri, Func<string> request, Func<QueryResponse, IRestResponse> selectResponse)
        {
            return query
                .Select(response =>
                {
                    using (response.Stream)
                    {
                        return response.StatusCode >= 400
                            ? Fault(response.Stream, (HttpStatusCode)response.StatusCode, uri, request)
                            : selectResponse(response);
                    }
                })
                .Catch<IRestResponse, Exception>(ex => Observable.Return(Fault(ex, uri, request)))
                .AsAsyncData();
        }

        protected static TResult DeserializeWithoutNamespaces<TSerialized, TResult>(Stream stream)
        {
            return (TResult)(object)DeserializeWithoutNamespaces<TSerialized>(stream);
        }

        protected static T DeserializeWithoutNamespaces<T>(Stream stream)
        {
            using (var reader = new XmlTextReader(stream) { Namespaces = false })
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        protected static Stream SerializeWithoutNamespaces(object item)
        {
            var stream = new MemoryStream();
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = true };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                new XmlSerializer(item.GetType()).Serialize(writer, item, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
            }

            stream.Position = 0;
            return stream;
        }

        protected static string SerializeToStringWithoutNamespaces(object item)
        {
            using (var reader = new StreamReader(SerializeWithoutNamespaces(item)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The reply is an XML element holding the file as base64 in the named child element.
        /// </summary>
        protected static byte[] GetBytesFromBase64Response(QueryResponse response, string elementName)
        {
            var element = XDocument.Load(response.Stream).Descendants().First(e => e.Name.LocalName == elementName);
            return Convert.FromBase64String(element.Value);
        }

        private static IRestResponse Fault(Exception exception, string uri, Func<string> request)
        {
            var response = (exception as WebException)?.Response as HttpWebResponse;
            if (response == null)
            {
                return new ExceptionRestResponse(exception, 0);
            }

            using (var stream = response.GetResponseStream())
            {
                return Fault(stream, response.StatusCode, uri, request);
            }
        }

        private static IRestResponse Fault(Stream stream, HttpStatusCode statusCode, string uri, Func<string> request)
        {
            StandardErrorDTO error;
            try
            {
                error = DeserializeWithoutNamespaces<StandardErrorDTO>(stream);
            }
            catch (InvalidOperationException ex)
            {
                return new ExceptionRestResponse(ex, statusCode);
            }

            error.RequestUrl = uri;
            error.RequestContent = request();
            return error;
        }
    }
}
