/*
 * Reads the global interlock settings from the fixed GetGlobalInterlock path into a
 * GlobalInterlocksDTO, using only the session key.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    internal class GetGlobalInterlocksRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// The only per-instance state. It is set once in the constructor and passed to SessionKey
        /// on each Execute call, so one instance can be executed repeatedly.
        /// </summary>
        private readonly Guid sdKey;

        internal GetGlobalInterlocksRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetGlobalInterlock")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<GlobalInterlocksDTO, GlobalInterlocksDTO>(response.Stream));
        }
    }
}
