/*
 * Deletes one door by sending a DELETE to Doors/{0}, with the door ID string formatted into the
 * path and the session key attached. No body is sent and nothing is read back.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class DeleteDoorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string doorId;

        internal DeleteDoorRestCommand(Guid sdKey, string doorId)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This uses the same Doors/{0} path that the edit command PUTs to, and only the verb
            // differs.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Doors/{0}", doorId)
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
