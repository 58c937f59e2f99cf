using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
    /// <summary>
    /// Describes one request: the base address, the path segments and URL parameters added to it,
    /// the method and the body. QueryBuilderExtensions fill it; ToQuery sends it.
    /// </summary>
    public class QueryBuilder
    {
        private readonly string uri;

        private QueryBuilder(string uri)
        {
            this.uri = uri;
        }

        public static QueryBuilder Create(Uri uri)
        {
            return new QueryBuilder(uri.AbsoluteUri);
        }

        public static QueryBuilder Create(string uri)
        {
            return new QueryBuilder(uri);
        }

        /// <summary>
        /// Built on each read: the base, a slash, the segments joined by slashes, then
        /// ?name=value&amp;… with the values as UrlParameter escaped them.
        /// </summary>
        public Uri Uri
        {
            get
            {
                var result = uri;

                if (Endpoints.Any())
                {
                    result = result + (result.EndsWith("/") ? string.Empty : "/") + string.Join("/", Endpoints);
                }

                if (UrlParameters.Any())
                {
                    result += (result.Contains("?") ? "&" : "?") + string.Join("&", UrlParameters.Select(p => p.Key + "=" + p.Value));
                }

                return new Uri(result, UriKind.Absolute);
            }
        }

        public IList<string> Endpoints { get; } = new List<string>();

        public IDictionary<string, string> UrlParameters { get; } = new Dictionary<string, string>();

        public string Method { get; set; } = "GET";

        public string ContentType { get; set; }

        public int ContentLength { get; set; }

        public Stream RequestStream { get; set; }
    }
}
