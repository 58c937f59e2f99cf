/*
 * Asks the CardsByAccessLevel endpoint for the cards that match a set of access level ids, and
 * reads the reply as ArrayOfSmartLinkDataRowDTO. The constructor only stores its inputs, and
 * Execute builds a new request on each call.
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
    class GetCardsByAccessLevelsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdkey;
        private readonly string[] _accessLevelIds;

        public GetCardsByAccessLevelsRestQuery(Guid sdkey, string[] accessLevelIds)
        {
            this.sdkey = sdkey;
            // The caller's array is kept by reference, so any change made to it before Execute
            // changes the ids that are sent.
            _accessLevelIds = accessLevelIds;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var query =
                QueryBuilder.Create(endPoint)
                            .Endpoint("CardsByAccessLevel")
                            .SessionKey(sdkey)
                            .Param("AccessLevelIds", _accessLevelIds.Aggregate((id1, id2) => id1 + "," + id2))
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
