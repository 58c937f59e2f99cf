/*
 * Describes an HTTP request under construction. It holds the URI, an endpoints list, the method
 * and content type, and a request body stream. It also carries redirect and status-code flags,
 * credentials, and string dictionaries for parameters, payload parameters, headers and cookies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Indeed.Query
{
   public interface IQueryBuilder
   {
      Uri Uri { get; }
      IList<string> Endpoints { get; }
      string Method { get; set; }
      string ContentType { get; set; }

	  Stream RequestStream { get; set; }

      bool AllowAutoRedirect { get; set; }
      bool InterceptStatusCode { get; set; }

      IDictionary<string, string> Parameters { get; }
      IDictionary<string, string> PayloadParameters { get; }
      IDictionary<string, string> Headers { get; }
      IDictionary<string, string> Cookies { get; }

	  ICredentials Credentials { get; set; }
	  Stream GetRequestStream();
   }

}
