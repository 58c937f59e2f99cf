/*
 * Requests one operator from OperatorInfos/{id}, the same path GetOperatorByIdRestQuery uses, but
 * deserializes the reply into OperatorInfoDTO instead of OperatorInfos. Execute builds the query
 * with the sdKey session, traces it, and passes it to SelectResponse.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetOperatorItemByIdRestQuery : BaseEntrapassRest
    {
        private readonly string optId;
        private readonly Guid sdKey;

        public GetOperatorItemByIdRestQuery(Guid sdKey, int optId)
        {
            this.sdKey = sdKey;
            // An optId of 7 is stored as "7", so Execute builds OperatorInfos/7.
            this.optId = optId.ToString(); 
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .FormatedEndpoint("OperatorInfos/{0}", optId)
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               r => DeserializeWithoutNamespaces<OperatorInfoDTO, OperatorInfoDTO>(r.Stream));
        } 
    }
}
