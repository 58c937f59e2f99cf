/*
 * Requests a single operator by number from OperatorInfos/{id} under the sdKey session and
 * deserializes the reply into OperatorInfos. The id is turned into text once, in the constructor,
 * so Execute only places it in the path.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetOperatorByIdRestQuery : BaseEntrapassRest
    {
        private readonly string optId;
        private readonly Guid sdKey;

        public GetOperatorByIdRestQuery(Guid sdKey, int optId)
        {
            this.sdKey = sdKey;
            // An optId of 42 is stored as "42", which gives the path OperatorInfos/42.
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
                               r => DeserializeWithoutNamespaces<OperatorInfos, OperatorInfos>(r.Stream));
        } 
    }
}
