/*
 * Fetches the cluster info labels using only the ClusterInfoLabels endpoint and the session key,
 * with no parameters and no body. The reply stream is deserialized as ArrayOfClusterLabelDTO and
 * returned as the command's response. The empty string given as the third argument matches the
 * missing request body.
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
    public class LoadClusterLabelsRestCommand : BaseEntrapassRest
    {
         /// <summary>
         /// The session key is the only state this command holds, so every call to Execute builds
         /// the same request.
         /// </summary>
         private readonly Guid sdKey;

         public LoadClusterLabelsRestCommand(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

         public override IAsyncData<IRestResponse> Execute(string endPoint)
         {
             var builder = endPoint
             .Create()
             .Endpoint("ClusterInfoLabels")
             .SessionKey(sdKey)
             .NoBuiltinCache()
             .CatchExceptions();

             Tracer.Write(builder);

             var query = builder.ToQuery();
             return SelectResponse(
                 query,
                 builder.Uri.ToString(),
                 () => string.Empty,
                 response => DeserializeWithoutNamespaces<ArrayOfClusterLabelDTO,ArrayOfClusterLabelDTO>(response.Stream));
         }
    }
}
