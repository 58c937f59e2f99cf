/*
 * Async contract for untyped list queries, driven by a ListOptions or ListOwnerOptions value, that
 * return each row as a string-to-string dictionary.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IGenericService
    {
        Task<IEnumerable<IDictionary<string, string>>> GetListAsync(ListOptions options, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<IDictionary<string, string>>> GetListAsync(ListOwnerOptions options, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This shares the ListOwnerOptions parameter type with the second GetListAsync overload,
        /// so only the method name tells the two calls apart.
        /// </summary>
        Task<IEnumerable<IDictionary<string, string>>> GetListByAsync(ListOwnerOptions options, CancellationToken cancellationToken = default(CancellationToken));

    }
}
