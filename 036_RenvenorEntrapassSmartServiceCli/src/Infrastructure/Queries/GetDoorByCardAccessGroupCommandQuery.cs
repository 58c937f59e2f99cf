/*
 * Looks up doors by card access group. The cardAccessGroupIDs and shortReturn strings become URL
 * parameters of a GET to DoorsByCardAccessGroup, sent with the session key, and the reply is read
 * as an ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorByCardAccessGroupCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// One string holds all group IDs. It is forwarded as given, with no splitting or checking.
        /// </summary>
        private readonly string cardAccessGroupIDs;
        private readonly string shortReturn;

        public GetDoorByCardAccessGroupCommandQuery(string cardAccessGroupIDs, string shortReturn)
        {
            this.cardAccessGroupIDs = cardAccessGroupIDs;
            this.shortReturn = shortReturn;
        }

        /// <summary>
        /// Mirrors GetCardByDoorAccessCommandQuery, with doors and cards swapped in the endpoint
        /// and parameter names.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("DoorsByCardAccessGroup")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("cardAccessGroupIDs", this.cardAccessGroupIDs)
                                    .UrlParameter("shortReturn", this.shortReturn)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
