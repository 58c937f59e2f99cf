/*
 * Unlocks an elevator for a period by sending a body-less PUT to TemporarilyUnlockElevator, with
 * an integer ID, a delay string and a floor group ID as query parameters under the session key.
 * The response is reduced to RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Elevators
{
    internal class TemporarilyUnlockElevatorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int doorId;
        private readonly string delay;
        private readonly string floorGroupId;

        internal TemporarilyUnlockElevatorRestCommand(Guid sdKey, int doorId, string delay, string floorGroupId)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
            this.delay = delay;
            this.floorGroupId = floorGroupId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The int ID is formatted with the invariant culture so its text does not vary by
            // thread culture, and 12 is sent as 12. The delay and floorGroupId strings go through
            // unchanged, without parsing or validation.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("TemporarilyUnlockElevator")
                .Put()
                .SessionKey(sdKey)
                .Param("id", doorId.ToString(CultureInfo.InvariantCulture))
                .Param("delay", delay)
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
