/*
 * Fetches the door exit reader details for one controller. Execute builds a session-keyed query
 * that carries the controller ID as a parameter and traces the builder. It then passes the query
 * and the builder's URI string to SelectResponse, with a projection that deserializes the response
 * stream into DoorExitReaderInfosDTO.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    public class GetDoorExitReaderInfosByControllerIdRestQuery : BaseEntrapassRest
    {
        private readonly string internalControllerId;
        private readonly Guid sdKey;

        public GetDoorExitReaderInfosByControllerIdRestQuery(Guid sdKey, string controllerId)
        {
            this.sdKey = sdKey;
            // The controller ID is stored as given and is not checked for null or empty before it
            // is handed to Param.
            internalControllerId = controllerId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("DoorExitReaderInfos")
                .Param("controllerID", internalControllerId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            IQuery query = builder.ToQuery();


            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, (response) => DeserializeWithoutNamespaces<DoorExitReaderInfosDTO, DoorExitReaderInfosDTO>(response.Stream));
        }
    }
}
