using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
    /// <summary>
    /// One request to the service, sent in one of three ways depending on how much of the response
    /// the caller needs.
    /// </summary>
    public interface IQuery
    {
        /// <summary>
        /// This implementation is used when the calling program just has to call a service and does not care about the result.
        /// </summary>
        Task SendAsync(CancellationToken cancellationToken);

        /// <summary>
        /// This implementation is useful when the query returns a type or data
        /// </summary>
        Task<T> SendAsync<T>(CancellationToken cancellationToken);

        /// <summary>
        /// This implementation is used for more advanced scenarios when the caller need to access the response value (e.g. response status),
        /// including performance logging.
        /// </summary>
        Task SendAsync(Action<HttpResponseMessage, Stream> handleResponse, CancellationToken cancellationToken);
    }
}
