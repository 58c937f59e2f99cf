/*
 * Provides shared empty responses and static factories that build value and exception responses;
 * the factories never use the class's type parameter.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Rest
{
    public class RestResponse
    {
        public RestResponse()
        {
        }

        public static readonly RestResponse Empty = new RestResponse();
    }

    public class RestResponse<T> : RestResponse
    {
        public static ValueRestResponse<TType> Wrap<TType>(TType value)
        {
            return new ValueRestResponse<TType>(value);
        }

        public static ExceptionRestResponse Exception(Exception value, int statusCode)
        {
            // Any int is cast without a range check, so 500 becomes InternalServerError and 799
            // stays 799.
            return new ExceptionRestResponse(value) {StatusCode = (System.Net.HttpStatusCode) statusCode};
        }

        public RestResponse()
     : base()
        {
        }

        /// <summary>
        /// Each closed type, such as RestResponse&lt;int&gt;, gets its own Empty instance.
        /// </summary>
        public static readonly RestResponse<T> Empty = new RestResponse<T>();
    }

    /// <summary>
    /// Carries a response object alongside the exception message.
    /// </summary>
    internal class RestResponseException<T> : Exception
    {
        public RestResponseException(string message, T restResponse) : base (message)
        {
            RestResponse = restResponse;
        }

        public T RestResponse { get; set; }
    }
}
