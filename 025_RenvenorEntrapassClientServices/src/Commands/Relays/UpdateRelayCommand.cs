/*
 * Saves changes to a relay: the DTO is marked Modified, serialized to XML and PUT to Relays/{ID}
 * with the session key, and the call returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Relays
{
    internal class UpdateRelayCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly RelayDTO relay;

        internal UpdateRelayCommand(Guid sdKey, RelayDTO relay)
        {
            this.sdKey = sdKey;
            this.relay = relay;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This changes the caller's DTO, and it must come before serialization so the sent XML
            // carries Modified. The body delegate serializes the same object again later, so it
            // reflects any change made after this point.
            relay.State = "Modified";
            var stream = SerializeWithoutNamespaces(relay);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Relays/{0}", relay.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(relay),
                response => RestResponse.Empty);
        }
    }
}
