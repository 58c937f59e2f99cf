/*
 * Holds the outcome of a query: headers, body stream, content length and status code, all set only
 * by internal constructors.
 */
namespace Indeed.Query
{
    using System.IO;
    using System.Net;

    public class QueryResponse
    {
        internal QueryResponse(WebHeaderCollection headers, Stream stream, long contentLength, int statusCode)
        {
            this.Stream = stream;
            this.Headers = headers;
            this.ContentLength = contentLength;
            this.StatusCode = statusCode;
        }

        /// <summary>
        /// Leaves Headers and Stream null and ContentLength zero, so callers must check before
        /// reading the body.
        /// </summary>
        internal QueryResponse(int statusCode)
        {
            this.StatusCode = statusCode;
        }

        public WebHeaderCollection Headers { get; private set; }

        public Stream Stream { get; private set; }

        public long ContentLength { get; private set; }

        public int StatusCode { get; private set; }
    }
}
