/*
 * Collects the parts of an HTTP request (base address, path segments, query parameters, headers,
 * cookies, form payload, credentials and body stream) and builds the final address when asked. New
 * builders default to GET with redirects allowed and empty collections. Outside code gets them
 * through Create or CreateMultipart. Uri is rebuilt on every read, so later changes to Endpoints
 * or Parameters show up in it.
 */
namespace Indeed.Query
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.IO;

    public class QueryBuilder : IQueryBuilder
    {
        /// <summary>
        /// Uri
        /// </summary>
        public Uri Uri
        {
			get
			{
			    var uri = this.uri;
                
			    if (this.Endpoints.Any())
			    {
                    uri = uri + (uri.EndsWith("/") ? string.Empty : "/") + string.Join("/", this.Endpoints);
			    }

                if (this.Parameters != null && this.Parameters.Any())
                {
                    if (!uri.Contains("?"))
                    {
                        uri += "?";
                    }
                    else
                    {
                        uri += "&";
                    }

                    // Keys and values are written exactly as stored, with no escaping at this
                    // point.
                    uri += string.Join("&",
                                     this.Parameters.Select(kvp => string.Format("{0}={1}", kvp.Key, kvp.Value)));
                }

                // Throws UriFormatException when the composed text is not an absolute URI.
                return new Uri(uri, UriKind.Absolute);
			}
        }

		private string uri;

        public IList<string> Endpoints { get; private set; }

        /// <summary>
        /// Method
        /// </summary>
		public virtual string Method { get; set; }
        /// <summary>
        /// ContentType
        /// </summary>
        public virtual string ContentType { get; set; }

        public IDictionary<string, string> Parameters { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public IDictionary<string, string> PayloadParameters { get; private set; }

        public IDictionary<string, string> Cookies { get; private set; }

        /// <summary>
        /// Credentials
        /// </summary>
		public ICredentials Credentials { get; set; }

        /// <summary>
        /// RequestStream
        /// </summary>
        public Stream RequestStream { get; set; }

        /// <summary>
        /// AllowAutoRedirect
        /// </summary>
		public bool AllowAutoRedirect { get; set; }

        internal QueryBuilder(string uri)
        {
            this.uri = uri;

            this.Method = "GET";
			this.Parameters = new Dictionary<string, string>();
			this.Headers = new Dictionary<string, string>();
		    this.Cookies = new Dictionary<string, string>();

			this.PayloadParameters = new Dictionary<string, string>();
            this.Endpoints = new List<string>();

			this.AllowAutoRedirect = true;
        }

        /// <summary>
        /// Create
        /// </summary>
        public static IQueryBuilder Create(string uri)
        {
            return new QueryBuilder(uri);
        }

        /// <summary>
        /// CreateMultipart
        /// </summary>
        public static IMultipartQueryBuilder CreateMultipart(string uri)
        {
            return new MultipartQueryBuilder(uri);
        }

        /// <summary>
        /// GetRequestStream
        /// </summary>
        public virtual Stream GetRequestStream()
        {
            // Virtual, so derived builders can supply a body other than the assigned
            // RequestStream.
            return this.RequestStream;
        }

        /// <summary>
        /// InterceptStatusCode
        /// </summary>
        public bool InterceptStatusCode { get; set; }
    }
}
