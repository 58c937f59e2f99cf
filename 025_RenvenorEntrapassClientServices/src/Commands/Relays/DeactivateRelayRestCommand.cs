/*
 * Tells the server to deactivate one relay with a body-less PUT to DeactivateRelay, carrying the
 * session key and the relay's ID as the id parameter. The reply is discarded in favour of
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Relays
{
    internal class DeactivateRelayRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Only relay.ID is used, and it is read lazily inside Execute, so a null relay is not
        /// caught until the command runs.
        /// </summary>
        private readonly LightComponentOfRelayDTO relay;

        internal DeactivateRelayRestCommand(Guid sdKey, LightComponentOfRelayDTO relay)
        {
            this.sdKey = sdKey;
            this.relay = relay;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("DeactivateRelay")
                .Put()
                .SessionKey(sdKey)
                .Param("id", relay.ID)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
