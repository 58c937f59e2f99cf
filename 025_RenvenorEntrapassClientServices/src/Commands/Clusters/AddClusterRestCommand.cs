/*
 * Creates a cluster by posting a serialized ClusterDTO to Clusters/0 and returns the integer from
 * the reply. Execute marks the DTO as Added, serializes it as the XML body, builds and traces the
 * query, then deserializes the response as an int and wraps it.
 */
using System;
using Indeed;
using Indeed.Query;
using Indeed.Services;
using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Clusters
{
    public class AddClusterRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ClusterDTO internalSite;

        internal AddClusterRestCommand(Guid sdKey, ClusterDTO site)
        {
            this.sdKey = sdKey;
            this.internalSite = site;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // State is set before serializing so that the posted body carries it. The assignment
            // also changes the caller's ClusterDTO, because the field holds a reference to that
            // same object.
            internalSite.State = "Added";
            var stream = SerializeWithoutNamespaces(internalSite);

            var builder = endPoint
                .Create()
                .Endpoint("Clusters/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);

            var query = builder.ToQuery();
            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () => SerializeToStringWithoutNamespaces(internalSite),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int,int>(response.Stream)));
        }
    }
}
