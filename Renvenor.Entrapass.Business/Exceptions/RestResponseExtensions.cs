using System;
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Exceptions
{
    internal static class RestResponseExtensions
    {
        /// <summary>
        /// A server answer that is no result (a StandardErrorDTO or an exception response) becomes
        /// the error of the sequence, as a RestResponseException carrying it.
        /// </summary>
        internal static IAsyncData<IRestResponse> ErrorsAsExceptions(this IObservable<IRestResponse> answers)
        {
            return answers.Select(response =>
            {
                if (response is IErrorRestResponse)
                    throw new RestResponseException(response);
                return response;
            }).AsAsyncData();
        }
    }
}
