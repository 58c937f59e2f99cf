/*
 * Enables a door's reader by sending a PUT with no body to EnableReader, with the DTO's ID as the
 * id parameter and the session key attached. It is the counterpart of the disable command, and its
 * reply is discarded.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class EnableDoorReaderRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly DoorDTO door;

        internal EnableDoorReaderRestCommand(Guid sdKey, DoorDTO door)
        {
            this.sdKey = sdKey;
            this.door = door;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Only door.ID is used. A null door throws NullReferenceException before any request
            // exists.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("EnableReader")
                .Put()
                .SessionKey(sdKey)
                .Param("id", door.ID)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
