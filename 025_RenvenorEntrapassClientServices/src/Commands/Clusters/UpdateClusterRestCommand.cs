/*
 * Updates an existing cluster. Execute marks the DTO Modified, serializes it as an XML body, puts
 * it to Clusters/{ID} using the ID taken from the DTO itself, and returns RestResponse.Empty
 * whatever the reply.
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
    public class UpdateClusterRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ClusterDTO internalSite;

        internal UpdateClusterRestCommand(Guid sdKey, ClusterDTO site)
        {
            this.sdKey = sdKey;
            this.internalSite = site;
        }

         public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This must come before serialization so that the body carries Modified. It also
            // changes the caller's object, and internalSite.ID must already name the cluster,
            // since it forms the request path.
            internalSite.State = "Modified";
            var stream = SerializeWithoutNamespaces(internalSite);

             var builder = endPoint.Create().FormatedEndpoint("Clusters/{0}", internalSite.ID).ContentType("application/xml")
                 .Put(stream).SessionKey(sdKey).NoBuiltinCache().CatchExceptions();
             Tracer.Write(builder);

            var query = builder.ToQuery();
            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () =>SerializeToStringWithoutNamespaces(internalSite),
                response => RestResponse.Empty);
        }
    }
}
