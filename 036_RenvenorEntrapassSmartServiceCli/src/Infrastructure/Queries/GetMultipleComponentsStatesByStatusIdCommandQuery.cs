/*
 * Requests component states by status. statusID and stayAlive, both strings given to the
 * constructor, go as URL parameters on the "ComponentsStatesByStatusId" endpoint, and rows come
 * back as ArrayOfSmartLinkDataRowDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetMultipleComponentsStatesByStatusIdCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string statusID;
        /// <summary>
        /// Forwarded as text unchanged; nothing here interprets it.
        /// </summary>
        private readonly string stayAlive;

        public GetMultipleComponentsStatesByStatusIdCommandQuery(string statusID, string stayAlive)
        {
            this.statusID = statusID;
            this.stayAlive = stayAlive;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the "ComponentsStates" queries, no ids parameter is sent here, only statusID
            // and stayAlive.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ComponentsStatesByStatusId")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("statusID", statusID)
                                           .UrlParameter("stayAlive", stayAlive)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
