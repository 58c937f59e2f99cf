using System;
using System.Net;

namespace Renvenor.Entrapass.Framework.Rest
{
    /// <summary>
    /// A call that failed without an error answer from the server (no connection, unreadable
    /// reply).
    /// </summary>
    public class ExceptionRestResponse : IExceptionRestResponse
    {
        public ExceptionRestResponse(Exception value, HttpStatusCode statusCode)
        {
            Value = value;
            StatusCode = statusCode;
        }

        public Exception Value { get; private set; }

        public HttpStatusCode StatusCode { get; private set; }
    }
}
