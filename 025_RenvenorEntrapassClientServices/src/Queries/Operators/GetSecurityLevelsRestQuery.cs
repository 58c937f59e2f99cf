/*
 * Reads the list of security levels from the SecurityLevels endpoint under the sdKey session and
 * deserializes it into ArrayOfLightComponentOfSecurityLevel. Only the session key differs from one
 * instance to another.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetSecurityLevelsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetSecurityLevelsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("SecurityLevels")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(q);
            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               r => DeserializeWithoutNamespaces<ArrayOfLightComponentOfSecurityLevel, ArrayOfLightComponentOfSecurityLevel>(r.Stream));
        } 
    }
}
