using System;
using System.Net;

namespace Renvenor.Entrapass.SmartService.Rest
{
    /// <summary>
    /// Covariant, so a response of a derived type can be read as one of its base.
    /// </summary>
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
