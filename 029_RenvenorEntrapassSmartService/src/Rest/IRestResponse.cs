/*
 * Marker, error, value and exception contracts for REST results; an exception result is an error
 * result that also exposes the exception and its HTTP status.
 */
using System;
using System.Net;

namespace Renvenor.Entrapass.SmartService.Rest
{
    public interface IRestResponse
    {
    }

    public interface IErrorRestResponse
    {
        string Message { get; }
    }

    public interface IValueRestResponse<out TType>
    {
        TType Value { get; }
    }

    public interface IExceptionRestResponse : IErrorRestResponse
    {
        Exception Value { get; }

        HttpStatusCode StatusCode { get; }
    }
}
