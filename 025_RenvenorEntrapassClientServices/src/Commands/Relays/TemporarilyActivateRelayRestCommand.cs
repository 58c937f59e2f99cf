/*
 * Asks the server to activate a relay for a time with a body-less PUT to TemporarilyActivateRelay.
 * It passes the relay id, the delay and the session key, and returns RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Relays
{
    internal class TemporarilyActivateRelayRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int relayId;
        /// <summary>
        /// Sent verbatim as the delay parameter; nothing here parses it or checks its unit or
        /// range.
        /// </summary>
        private readonly string delay;

        internal TemporarilyActivateRelayRestCommand(Guid sdKey, int relayId, string delay)
        {
            this.sdKey = sdKey;
            this.relayId = relayId;
            this.delay = delay;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Unlike the other relay commands, the id is an int, so it is formatted with the
            // invariant culture; 1234 always becomes "1234".
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("TemporarilyActivateRelay")
                .Put()
                .SessionKey(sdKey)
                .Param("id", relayId.ToString(CultureInfo.InvariantCulture))
                .Param("delay", delay)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
