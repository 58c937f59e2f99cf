/*
 * Fetches cards by door access. The door-ID and shortReturn strings kept from construction become
 * URL parameters of a GET to the CardsByDoorAccess endpoint, sent with the session key, and the
 * reply is read back as an ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardByDoorAccessCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string doorIDs;
        private readonly string shortReturn;

        public GetCardByDoorAccessCommandQuery(string doorIDs, string shortReturn)
        {
            this.doorIDs = doorIDs;
            this.shortReturn = shortReturn;
        }

        /// <summary>
        /// A fresh builder is made on every call and the instance has only readonly fields, so one
        /// instance can be executed more than once.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardsByDoorAccess")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("doorIDs", this.doorIDs)
                                    .UrlParameter("shortReturn", this.shortReturn)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
