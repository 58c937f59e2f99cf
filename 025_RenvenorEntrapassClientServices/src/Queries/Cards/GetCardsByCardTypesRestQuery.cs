/*
 * Sends the session key and a comma-joined list of card type ids to CardsByCardType. The base
 * class's SelectResponse then reads the reply stream as ArrayOfSmartLinkDataRowDTO.
 */
using System;
using System.Linq;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    class GetCardsByCardTypesRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdkey;
        private readonly string[] _cardTypeIds;

        public GetCardsByCardTypesRestQuery(Guid sdkey, string[] cardTypeIds)
        {
            this.sdkey = sdkey;
            // The array is stored by reference and only read in Execute, so an empty or null array
            // fails there rather than in the constructor.
            _cardTypeIds = cardTypeIds;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var query =
                QueryBuilder.Create(endPoint)
                            .Endpoint("CardsByCardType")
                            .SessionKey(sdkey)
                            .Param("CardTypeIDs", _cardTypeIds.Aggregate((id1, id2) => id1 + "," + id2))
                            .NoBuiltinCache();

            return SelectResponse(
                query.ToQuery(),
                query.Uri.ToString(),
                () => string.Empty,
                r =>
                {
                    return DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(r.Stream);
                }
                );
        }
    }
}
