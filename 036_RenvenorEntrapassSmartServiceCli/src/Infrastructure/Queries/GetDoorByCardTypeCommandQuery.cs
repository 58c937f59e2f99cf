/*
 * Requests the DoorsByCardType endpoint for the card types in cardTypeIDs and returns the rows as
 * an ArrayOfSmartLinkDataRowDto. Both strings are stored at construction and sent unchanged as URL
 * parameters on every call.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorByCardTypeCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string cardTypeIDs;
        private readonly string shortReturn;

        public GetDoorByCardTypeCommandQuery(string cardTypeIDs, string shortReturn)
        {
            this.cardTypeIDs = cardTypeIDs;
            this.shortReturn = shortReturn;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // No Id call is made here; the card types are sent only as the cardTypeIDs parameter,
            // next to shortReturn.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorsByCardType")
                               .SessionKey(sessionKey)
                               .UrlParameter("cardTypeIDs", cardTypeIDs)
                               .UrlParameter("shortReturn", shortReturn)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
