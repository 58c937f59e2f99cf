/*
 * Reads the states of a set of components from ComponentsStates into an
 * ArrayOfSmartLinkDataRowDto. The ids are joined into one comma-separated string. usePutMethod
 * decides whether that string is sent as an XML body through PutXml or as the ids URL parameter. A
 * statusId is added only when one is supplied.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ComponentStates
{
    public class GetComponentStateCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly ISystemBase system;
        private readonly int? statusId;
        private readonly int[] ids;
        private readonly bool usePutMethod;

        public GetComponentStateCommandQuery(ISystemBase system, int? statusId, int[] ids, bool usePutMethod)
        {
            this.system = system;
            this.ids = ids;
            this.statusId = statusId;
            this.usePutMethod = usePutMethod;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                .UrlParameter("sdkey", sessionKey)
                .Endpoint("ComponentsStates");

            // For ids {4, 9} this gives "4,9". An empty array gives an empty string, and a null
            // array throws ArgumentNullException.
            string idString = String.Join(",", ids);

            // A null statusId adds no parameter at all, rather than sending 0.
            if (statusId != null)
                queryBuilder = queryBuilder.UrlParameter("statusId", (int)statusId);

            // The result of each builder call is assigned back, so the variable holds the latest
            // step of the chain when ToQuery is called.
            queryBuilder = usePutMethod
                    ? queryBuilder.PutXml(idString)
                    : queryBuilder.UrlParameter("ids", idString);

            return 
                queryBuilder
                    .ToQuery()
                    .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
