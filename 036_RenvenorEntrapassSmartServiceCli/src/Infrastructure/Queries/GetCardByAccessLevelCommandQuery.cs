/*
 * Lists cards filtered by access level through a GET on the CardsByAccessLevel endpoint, returning
 * rows as ArrayOfSmartLinkDataRowDto. The filter and the return-shape option are captured at
 * construction.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardByAccessLevelCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// accessLevelIDs is sent as one string, so any list of ids has to be formatted by the
        /// caller; nothing here splits or validates it. shortReturn is likewise passed as text with
        /// no conversion.
        /// </summary>
        private readonly string accessLevelIDs;
        private readonly string shortReturn;

        public GetCardByAccessLevelCommandQuery(string accessLevelIDs, string shortReturn)
        {
            this.accessLevelIDs = accessLevelIDs;
            this.shortReturn = shortReturn;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("CardsByAccessLevel")
                .SessionKey(sessionKey)
                .UrlParameter("accessLevelIDs", accessLevelIDs)
                .UrlParameter("shortReturn", shortReturn)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
