/*
 * Saves an edited DoorDTO as an XML PUT to Doors/{ID} under the session key. The door is flagged
 * Modified, serialized without namespaces into the body, and the reply is replaced by
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class EditDoorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly DoorDTO door;

        internal EditDoorRestCommand(Guid sdKey, DoorDTO door)
        {
            this.sdKey = sdKey;
            this.door = door;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The flag is set before serializing so it is part of the body. This changes the
            // caller's DoorDTO permanently.
            door.State = "Modified";
            var stream = SerializeWithoutNamespaces(door);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Doors/{0}", door.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda re-serializes the flagged door lazily, matching the stream already
            // attached.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(door),
                response => RestResponse.Empty);
        }
    }
}
