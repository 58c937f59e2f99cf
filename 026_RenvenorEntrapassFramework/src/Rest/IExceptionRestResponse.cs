/*
 * An error REST response carrying an Exception and the HTTP status code.
 */
using System;
using System.Net;

namespace Renvenor.Entrapass.Framework.Rest
{
    public interface IExceptionRestResponse : IErrorRestResponse, IRestResponse
    {
		Exception Value { get; }

		HttpStatusCode StatusCode { get; }
    }
}
