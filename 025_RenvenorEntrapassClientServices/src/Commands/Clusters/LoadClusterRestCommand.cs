/*
 * Loads a single cluster by id. Execute formats the id into Clusters/{0}, adds the session key,
 * traces the builder, and returns the reply stream deserialized as a ClusterDTO.
 */
using System;
using Renvenor.Entrapass.Entities;
using Indeed;
using Indeed.Query;
using Indeed.Services;
using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Clusters
{
    public class LoadClusterRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string _clusterId;

        public LoadClusterRestCommand(Guid sdKey, string clusterId)
        {
            this.sdKey = sdKey;
            this._clusterId = clusterId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // FormatedEndpoint inserts the id string into the path, so a _clusterId of "12" gives
            // the endpoint Clusters/12; no request body is set.
            var builder = endPoint.Create().FormatedEndpoint("Clusters/{0}",_clusterId).SessionKey(sdKey).NoBuiltinCache().CatchExceptions();

            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () => string.Empty,
                response => DeserializeWithoutNamespaces<ClusterDTO, ClusterDTO>(response.Stream)
                );
        }
    }
}
