/*
 * Uses the same "ComponentsStates" endpoint and result type as the GET variant, but only statusID
 * is a URL parameter. ids is handed to PutXml, which takes the place of Get as the last builder
 * call.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetMultipleComponentsStatesWithPUTCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// Passed unchanged to PutXml, so the caller must supply it already in the text form that
        /// call expects.
        /// </summary>
        private readonly string ids;
        private readonly string statusID;

        public GetMultipleComponentsStatesWithPUTCommandQuery(string ids, string statusID)
        {
            this.ids = ids;
            this.statusID = statusID;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ComponentsStates")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("statusID", statusID)
                                           .PutXml(ids);

            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
