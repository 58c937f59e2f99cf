/*
 * Requests states for a set of components. The ids string and statusID are both sent as URL
 * parameters on the "ComponentsStates" endpoint, the chain ends with Get(), and rows return as
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetMultipleComponentsStatesCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// A single string carries all ids, so joining several ids into it is the caller's job;
        /// nothing here splits it.
        /// </summary>
        private readonly string ids;
        private readonly string statusID;

        public GetMultipleComponentsStatesCommandQuery(string ids, string statusID)
        {
            this.ids = ids;
            this.statusID = statusID;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ComponentsStates")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("ids", ids)
                                           .UrlParameter("statusID", statusID)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
