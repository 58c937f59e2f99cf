/*
 * Builds the same kind of request as the other card list queries, but against CardsByDoorAccess
 * with door ids, and reads the reply as ArrayOfSmartLinkDataRowDTO.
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
    class GetCardsByDoorAccessRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdkey;
        private readonly string[] _doorIds;

        public GetCardsByDoorAccessRestQuery(Guid sdkey, string[] doorIds)
        {
            this.sdkey = sdkey;
            // No copy or check is made here, so a null array only shows up as an exception from
            // Aggregate when Execute runs.
            _doorIds = doorIds;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var query =
                QueryBuilder.Create(endPoint)
                            .Endpoint("CardsByDoorAccess")
                            .SessionKey(sdkey)
                             .Param("DoorIDs", _doorIds.Aggregate((id1, id2) => id1 + "," + id2))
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
