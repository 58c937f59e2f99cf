/*
 * Pairs a caught exception with an HTTP status and builds its error text from the status alone.
 */
using System;
using System.Net;

namespace Renvenor.Entrapass.SmartService.Rest
{
    public class ExceptionRestResponse : IExceptionRestResponse
    {
        public Exception Value { get; private set; }

        public HttpStatusCode StatusCode { get; set; }

        public string Message { get { return GetMessage(); } }

        public ExceptionRestResponse(Exception value)
        {
            Value = value;
        }

        private string GetMessage()
        {
            // StatusCode 404 yields "API error with code : NotFound", and an unnamed value such as
            // 499 prints as 499.
            return "API error with code : " + StatusCode;
        }
    }
}
