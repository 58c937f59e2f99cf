using System;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Exceptions
{
    /// <summary>
    /// A server answer that is no result (a StandardErrorDTO or an exception response), carried as the
    /// error of a Business query or command so that the view model's error handling can show it.
    /// </summary>
    public class RestResponseException : Exception
    {
        public RestResponseException(IRestResponse restResponse)
        {
            RestResponse = restResponse;
        }

        public IRestResponse RestResponse { get; private set; }
    }
}
