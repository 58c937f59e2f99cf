/*
 * Unlocks a door for a period by sending a body-less PUT to TemporarilyUnlockDoor, with an integer
 * door ID and a delay string as query parameters under the session key. The reply is discarded.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class TemporarilyUnlockDoorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int doorId;
        private readonly string delay;

        internal TemporarilyUnlockDoorRestCommand(Guid sdKey, int doorId, string delay)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
            this.delay = delay;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The int ID is formatted with the invariant culture so the parameter text does not
            // depend on the thread's culture: 42 is sent as 42. The delay string is passed through
            // without any parsing or range check.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("TemporarilyUnlockDoor")
                .Put()
                .SessionKey(sdKey)
                .Param("id", doorId.ToString(CultureInfo.InvariantCulture))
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
