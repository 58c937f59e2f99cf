/*
 * Retrieves one operator's details by numeric ID for a session. The ID follows OperatorInfos as a
 * second Endpoint segment, and the session key becomes a query parameter. The response body is
 * deserialized straight into an OperatorInfoDTO.
 */
namespace Renvenor.Entrapass.SmartService.Queries
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Entities;

    using ApplicationFramework.Web;

    using Indeed.Query;

    internal class GetOperatorByIdRestQuery : BaseEntrapassRest<OperatorInfoDTO>
    {
        private readonly Guid _sessionKey;
        private readonly int _id;
        public GetOperatorByIdRestQuery(Guid sessionKey, int id)
        {
            _sessionKey = sessionKey;
            _id = id;
        }

        internal override Task<OperatorInfoDTO> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("OperatorInfos")
                .Endpoint(_id.ToString())
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            var query = builder.ToQuery();

            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () => string.Empty,
                response =>
                {
                    return DeserializeWithoutNamespaces<OperatorInfoDTO, OperatorInfoDTO>(response.Stream);
                });
        }
    }
}
