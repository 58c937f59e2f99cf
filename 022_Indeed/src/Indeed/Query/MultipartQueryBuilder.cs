using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Indeed.Extensions;
using Indeed.ServiceAbstractions;

namespace Indeed.Query
{
    /// <summary>
    /// Multipart query builder, used for constructing a multi-part request (for file upload, for example).
    /// </summary>
    internal class MultipartQueryBuilder : QueryBuilder, IMultipartQueryBuilder
    {
        #region MultipartHelper class
        /// <summary>
        /// Describes one file part collected by AddPart; the stream is read only when
        /// GetRequestStream runs.
        /// </summary>
        private class MultipartHelper
        {
            public string ContentType { get; set; }

            public string Filename { get; set; }

            public string PartName { get; set; }

            public Stream Stream { get; set; }
        }
        #endregion

        private const string MultipartContentTypeBase = "multipart/form-data; boundary=";

        /// <summary>
        /// Kept in insertion order, which is the order the file parts are written after the form
        /// fields.
        /// </summary>
        private readonly List<MultipartHelper> parts;

        private string boundary;

        internal MultipartQueryBuilder(string uri) : base(uri)
        {
            parts = new List<MultipartHelper>();
        }

        #region IMultipartQueryBuilder Members
        /// <summary>
        /// Adds a part to the multipart query
        /// </summary>
        /// <param name="partName">The name of the part</param>
        /// <param name="stream">The stream contents of the file</param>
        /// <param name="contentType">The content type of the file (defaults to 'application/octet-stream')</param>
        /// <param name="filename">(Optional) Name of the file</param>
        public void AddPart(string partName, Stream stream, string contentType = "application/octet-stream", string filename = null)
        {
            // Only null or empty names are rejected here; a name containing quotes goes into the
            // header unescaped.
            if (partName.IsNullOrEmpty())
            {
                throw new ArgumentNullException("partName");
            }
            // Part names must be unique within this builder; the comparison is ordinal and
            // case-sensitive.
            if (parts.Any(part => part.PartName == partName))
            {
                throw new ArgumentException("A part with the name '" + partName + "' already exists in the MultipartQueryBuilder.", "partName");
            }

            var part = new MultipartHelper
            {
                PartName = partName,
                ContentType = contentType,
                Stream = stream,
                Filename = filename
            };
            parts.Add(part);
        }

        #endregion

        #region IQueryBuilder Members
        /// <summary>
        /// Get the request stream of the query. This stream composes of a bunch of parts depending on what PayloadParameters
        /// and Parts are specified.
        /// </summary>
        /// <returns>A stream with the payload of the request</returns>
        public override Stream GetRequestStream()
        {
            // Multipart bodies are built only from PayloadParameters and parts, so a preset
            // RequestStream is rejected rather than ignored.
            if (RequestStream != null)
            {
                throw new InvalidOperationException("Cannot specify a request stream for multipart requests, must use PayloadParameters and/or Parts.");
            }

            // Read once so every delimiter and the footer use the same token, even if Boundary was
            // still null and gets generated here.
            var boundaryStr = Boundary;
            var boundaryBytes = Encoding.UTF8.GetBytes("--" + boundaryStr + "\r\n");  // Seperates the parts.
            // The closing delimiter is the boundary followed by two dashes; each part already ends
            // with CRLF.
            var footerBytes = Encoding.UTF8.GetBytes("--" + boundaryStr + "--\r\n");   // Ending boundary.

            // The whole body is buffered in memory, so large files cost their full size in memory.
            var requestStream = new MemoryStream();

            // First the payload parameters (aka form fields the user uploads)
            foreach (var parmeter in PayloadParameters)
            {
                // Write the boundary bytes.
                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);

                // Write the headers for the part.
                var headerText = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n",
                    parmeter.Key, parmeter.Value);
                // Each form field ends with CRLF, so the next boundary starts on its own line.
                var headerBytes = Encoding.UTF8.GetBytes(headerText);
                requestStream.Write(headerBytes, 0, headerBytes.Length);
            }

            // Then the actual content of the upload.
            foreach (var part in parts)
            {
                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);

                // Write the necessary headers.
                var headerBuilder = new StringBuilder();
                headerBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "Content-Disposition: form-data; name=\"{0}\"",
                    part.PartName);   // The name of the part. Not optional.
                // The filename attribute is added only when a filename was given.
                if (!part.Filename.IsNullOrEmpty())
                {
                    headerBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "; filename=\"{0}\"",
                        part.Filename);  // The name of the file. Optional.
                }
                headerBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "\r\nContent-Type: {0}\r\n\r\n",
                    part.ContentType);  // MIME type of the file.

                var headerBytes = Encoding.UTF8.GetBytes(headerBuilder.ToString());
                requestStream.Write(headerBytes, 0, headerBytes.Length);
                // Copies from the stream's current position to its end; the caller's stream is
                // neither rewound nor disposed, and a null stream throws here.
                part.Stream.CopyTo(requestStream);  // The file contents.
                requestStream.Write(new byte[] { 13, 10 }, 0, 2);  // Ends the part, so the next boundary starts on its own line.
            }

            // Write the end portion of the request and return.
            requestStream.Write(footerBytes, 0, footerBytes.Length);

            // Rewound so the caller reads the body from the start.
            requestStream.Position = 0;
            return requestStream;
        }

        /// <summary>
        /// The boundary token that seperates parts. By default, this is a GUID, but can be changed manually before the
        /// query is executed if necessary.
        /// </summary>
        public string Boundary
        {
            get
            {
                // Generated lazily and then kept, so ContentType and the body always agree unless
                // Boundary is set between reading them.
                return boundary ?? (boundary = Guid.NewGuid().ToString());
            }
            set
            {
                boundary = value;
            }
        }

        /// <summary>
        /// The content type of the request. It is HIGHLY recommended that you do not set this, as it consists of the 
        /// multipart contenttype: 'multipart/form-data' plus the boundary to seperate parts, which is likely indeed to be
        /// changed manually. If the ContentType is manually set, the Boundary will attempt to be inferred from the current
        /// value (first portion of a string with a form of 'boundary=[token]'.
        /// </summary>
        public override string ContentType
        {
            get
            {
                // Always derived from Boundary, so the header stays in step with the delimiters in
                // the body.
                return MultipartContentTypeBase + Boundary;
            }
            set
            {
                if (value.IsNullOrEmpty())
                {
                    throw new ArgumentNullException("value", "Invalid ContentType, MultiPartQueryBuilder only support 'multipart/form-data; boundary=[token]' ContentType");
                }
                // The prefix match is ordinal and exact, including the single space after the
                // semicolon.
                if (!value.StartsWith(MultipartContentTypeBase))
                {
                    throw new ArgumentException("Invalid ContentType, MultiPartQueryBuilder only support 'multipart/form-data; boundary=[token]' ContentType", "value");
                }
                // Everything after "boundary=" becomes the token, including any later parameters
                // or quotes.
                Boundary = value.Substring(MultipartContentTypeBase.Length);
            }
        }

        /// <summary>
        /// The HTTP method to use. This cannot be changed, it must be a 'POST'.
        /// </summary>
        public override string Method
        {
            get
            {
                // Always POST; the setter discards any assigned value.
                return "POST";
            }
            set
            {
                // Do nothing.
            }
        }
        #endregion
    }
}
