/*
 * Queries the IsMac endpoint with no session key or parameters and deserializes the reply into a
 * single SmartLinkDataRowDTO.
 */
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Web;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Queries.SystemInfo
{
    internal class GetIsManagedAccessRestQuery : BaseEntrapassRest<SmartLinkDataRowDTO>
    {
        internal override Task<SmartLinkDataRowDTO> Execute(CancellationToken ct, string endPoint)
        {
            var queryBuilder = QueryBuilder.Create(endPoint)
                .Endpoint("IsMac")
                .NoBuiltinCache();

            // CatchExceptions is applied after NoBuiltinCache, and the Uri is read from the same
            // builder.
            var query = queryBuilder.CatchExceptions().ToQuery();
            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(),
                () => string.Empty,
                response => DeserializeWithoutNamespaces<SmartLinkDataRowDTO, SmartLinkDataRowDTO>(response.Stream));
        }
    }

}
