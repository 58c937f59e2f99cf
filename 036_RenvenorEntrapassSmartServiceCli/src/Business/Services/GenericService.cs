/*
 * Runs the server's three generic list queries and returns every row as a string-to-string
 * dictionary, without mapping into models. Each method wraps its options in the matching query,
 * awaits the inherited CommandHandler and converts the result with ToDictionary.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// The server's generic lists (GetList, GetListOwner, GetListOwnerBy), each row as its fields by name.
    /// </summary>
    public class GenericService : ServiceBase, IGenericService
    {
        public GenericService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<IDictionary<string, string>>> GetListAsync(ListOptions options, CancellationToken cancellationToken = default(CancellationToken))
            => (await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(options), cancellationToken).ConfigureAwait(false)).ToDictionary();

        /// <summary>
        /// The method and the options type pick the query. ListOptions sends GetList.
        /// ListOwnerOptions sends GetListOwner here, and GetListByAsync sends GetListOwnerBy with
        /// the same options type.
        /// </summary>
        public async Task<IEnumerable<IDictionary<string, string>>> GetListAsync(ListOwnerOptions options, CancellationToken cancellationToken = default(CancellationToken))
            => (await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(options), cancellationToken).ConfigureAwait(false)).ToDictionary();

        public async Task<IEnumerable<IDictionary<string, string>>> GetListByAsync(ListOwnerOptions options, CancellationToken cancellationToken = default(CancellationToken))
            => (await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(options), cancellationToken).ConfigureAwait(false)).ToDictionary();
    }
}
