/*
 * Deletes a relay by sending an HTTP DELETE to Relays/{relayId} with the session key and no body
 * or parameters, then returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Relays
{
    internal class DeleteRelayRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string relayId;

        internal DeleteRelayRestCommand(Guid sdKey, string relayId)
        {
            this.sdKey = sdKey;
            this.relayId = relayId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Here the id goes into the path, not into an id parameter as in the activate and
            // deactivate commands; for example, relayId "7" gives Relays/7.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Relays/{0}", relayId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
