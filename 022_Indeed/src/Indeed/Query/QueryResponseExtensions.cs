/*
 * Converts an observable of QueryResponse into IAsyncData of a typed result: a raw stream, UTF-8
 * text, an XDocument, a JSON token or an XML-serialized object. Each conversion disposes the
 * response stream after use. The text-based paths (ToStringEntity, Deserialize, ToJsonObject,
 * ToJArray) read exactly ContentLength bytes, while ToEntity, ToXDocument, DeserializeJson and
 * DeserializeXml read the stream until their parser stops.
 */
using System;
using System.IO;
using System.Reactive.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Indeed.Query
{
    public static class QueryResponseExtensions
    {
        public static IAsyncData<T> ToEntity<T>(this IObservable<QueryResponse> response, Func<Stream, T> processing)
        {
            return
                response.Select(
                    r =>
                        {
                            // The stream is disposed as soon as processing returns, so processing
                            // must not return anything that still reads from it later.
                            using (r.Stream)
                            {
                                return processing(r.Stream);
                            }
                        }).AsAsyncData();
        }

        public static IAsyncData<string> ToStringEntity(this IObservable<QueryResponse> response)
        {
            return response.Select(r => ProcessResponse(r)).AsAsyncData();
        }

        public static IAsyncData<XDocument> ToXDocument(this IObservable<QueryResponse> response)
        {
            return
                response.Select(
                    r =>
                        {
                            using (r.Stream)
                            {
                                return XDocument.Load(r.Stream);
                            }
                        }).AsAsyncData();
        }

        public static IAsyncData<JObject> ToJsonObject(this IObservable<QueryResponse> response)
        {
            // The whole body is read as text first; a body whose top level is not a JSON object
            // makes JObject.Parse throw inside the Select.
            return response.Deserialize(s => JObject.Parse(s));
        }

        public static IAsyncData<JArray> ToJArray(this IObservable<QueryResponse> response)
        {
            return response.Deserialize(s => JArray.Parse(s));
        }

        public static IAsyncData<T> Deserialize<T>(this IObservable<QueryResponse> response, Func<string, T> processing)
        {
            return response.Select(r => ProcessResponse(r)).Select(s => processing(s)).AsAsyncData();
        }

        public static IAsyncData<T> DeserializeJson<T>(this IObservable<QueryResponse> response)
        {
            return response.Select(r => ProcessJson<T>(r)).AsAsyncData();
        }

        public static IAsyncData<T> DeserializeXml<T>(this IObservable<QueryResponse> response)
        {
            return response.Select(r => ProcessXml<T>(r)).AsAsyncData();
        }

        /// <summary>
        /// Reads exactly ContentLength bytes; a negative length throws.
        /// </summary>
        private static string ProcessResponse(QueryResponse response)
        {
            using (var stream = response.Stream)
            {
                var bytes = new byte[response.ContentLength];
                int read = 0, count;
                // Example: with ContentLength 10 and the stream delivering 4 and then 6 bytes,
                // read goes 0, 4, 10 and the loop stops; ContentLength 0 gives an empty string.
                while (read < bytes.Length && (count = response.Stream.Read(bytes, read, bytes.Length - read)) > 0)
                    read += count;

                // The whole buffer is decoded, so if the stream ends early the unread tail stays
                // zero bytes.
                return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        private static T ProcessJson<T>(QueryResponse response)
        {
            using (var stream = response.Stream)
            {
                var serializer = new JsonSerializer();
                // The reader wraps response.Stream, the same object the using disposes, so
                // disposal happens only after Deserialize finishes.
                var reader = new JsonTextReader(new StreamReader(response.Stream));

                return (T)serializer.Deserialize(reader, typeof(T));
            }
        }

        private static T ProcessXml<T>(QueryResponse response)
        {
            using (var stream = response.Stream)
            {
                // The XmlSerializer constructor throws if T cannot be XML-serialized.
                var serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(response.Stream);
            }
        }
    }
}
