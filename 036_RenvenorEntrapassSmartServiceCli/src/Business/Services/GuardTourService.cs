/*
 * Fetches guard tour data through the ISmartService that is handed to the base class. Each method
 * builds a query object, runs it through CommandHandler.ExecuteGetAsync with the caller's
 * cancellation token, and converts the raw result with the base class's Map into model
 * collections. ConfigureAwait(false) means the code after each await does not resume on the
 * caller's synchronization context. The two GetListOwnerAsync overloads differ in their options
 * and query: one has no owner filter, and the other is limited to a given owner id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class GuardTourService : ServiceBase, IGuardTourService
	{
        public GuardTourService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var result = await CommandHandler
                .ExecuteGetAsync(new GetDataRootsCommandQuery(), cancellationToken)
                .ConfigureAwait(false);
            // The mapping target is IEnumerable of DataRootModel, which matches the collection
            // conversion that DataRootModelMap provides.
            return Map<IEnumerable<DataRootModel>>(result);
        }
       
        public async Task<IEnumerable<GuardTourModel>> GetListOwnerAsync(CancellationToken cancellationToken = default)
        {
            // Only the component type is set here, so this query asks for guard tours without
            // narrowing them to an owner.
            var options = new ListOptions(ComponentType.GuardTour);
            var result = await CommandHandler
                .ExecuteGetAsync(new GetListCommandQuery(options), cancellationToken)
                .ConfigureAwait(false);
            return Map<IEnumerable<GuardTourModel>>(result);
        }

        public async Task<IEnumerable<GuardTourModel>> GetListOwnerAsync(int ownerId, CancellationToken cancellationToken = default)
        {
            // The owner id goes into ListOwnerOptions with the same component type, and the query
            // changes to GetListOwnerCommandQuery.
            var options = new ListOwnerOptions(ComponentType.GuardTour, ownerId);
            var result = await CommandHandler
                .ExecuteGetAsync(new GetListOwnerCommandQuery(options), cancellationToken)
                .ConfigureAwait(false);
            return Map<IEnumerable<GuardTourModel>>(result);
        }
	}
}
