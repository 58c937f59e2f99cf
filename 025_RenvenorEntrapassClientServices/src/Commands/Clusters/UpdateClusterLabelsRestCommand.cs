/*
 * Replaces the cluster info labels by putting the serialized ArrayOfClusterLabelDTO to
 * ClusterInfoLabels, the same endpoint LoadClusterLabelsRestCommand reads from. Execute serializes
 * the labels to an XML stream, builds and traces the query, and returns RestResponse.Empty for any
 * reply.
 */
using System;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Rest;
using Indeed;
using Indeed.Query;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Client.Services.Commands.Clusters
{
    public class UpdateClusterLabelsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ArrayOfClusterLabelDTO _labels;

        internal UpdateClusterLabelsRestCommand(Guid sdKey, ArrayOfClusterLabelDTO labels)
        {
            this.sdKey = sdKey;
            this._labels = labels;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var stream = SerializeWithoutNamespaces(_labels);
            var builder = endPoint.Create().Endpoint("ClusterInfoLabels").ContentType("application/xml").Put(stream)
                .SessionKey(sdKey).NoBuiltinCache().CatchExceptions();
            Tracer.Write(builder);

            var query = builder.ToQuery();
            // The labels are serialized twice: once as the stream that is sent, and again as text
            // by the third argument, which is only computed when that callback runs.
            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () => SerializeToStringWithoutNamespaces(_labels),
                response => RestResponse.Empty);
        }
    }
}
