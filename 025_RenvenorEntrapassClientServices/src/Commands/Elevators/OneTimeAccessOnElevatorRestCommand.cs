/*
 * Grants a single elevator access by sending a body-less PUT to OneTimeAccessElevator, passing the
 * DoorDTO's ID as id and the floor group ID as floorGroupID under the session key. The reply is
 * discarded.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Elevators
{
    internal class OneTimeAccessOnElevatorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly DoorDTO door;
        private readonly string floorGroupId;

        internal OneTimeAccessOnElevatorRestCommand(Guid sdKey, DoorDTO door, string floorGroupId)
        {
            this.sdKey = sdKey;
            this.door = door;
            this.floorGroupId = floorGroupId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Both parameters are required by this builder chain as written. door.ID throws
            // NullReferenceException on a null door, and floorGroupId is forwarded as given.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("OneTimeAccessElevator")
                .Put()
                .SessionKey(sdKey)
                .Param("id", door.ID)
                .Param("floorGroupID", floorGroupId)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
