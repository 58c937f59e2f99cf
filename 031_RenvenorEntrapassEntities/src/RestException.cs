/*
 * Wraps an exception, keeping its message and inner exception, and adds an HTTP status code.
 */
using System;
using System.Net;

namespace Renvenor.Entrapass.Entities
{
    public class RestException : Exception
    {
        /// <summary>
        /// e must not be null, because its Message is read here.
        /// </summary>
        public RestException(Exception e, HttpStatusCode statusCode)
            : base(e.Message, e)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }
}
