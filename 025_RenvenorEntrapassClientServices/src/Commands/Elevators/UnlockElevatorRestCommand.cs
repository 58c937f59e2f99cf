/*
 * Unlocks an elevator by sending a body-less PUT to UnlockElevator, passing the integer ID as id
 * and the floor group ID as floorGroupID under the session key. The reply is discarded in favour
 * of RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Elevators
{
    internal class UnlockElevatorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int doorId;
        private readonly string floorGroupId;

        internal UnlockElevatorRestCommand(Guid sdKey, int doorId, string floorGroupId)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
            this.floorGroupId = floorGroupId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The int ID is rendered with the invariant culture so the parameter is
            // culture-independent, and 5 is sent as 5. Unlike the temporary variant, no delay
            // parameter is sent.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("UnlockElevator")
                .Put()
                .SessionKey(sdKey)
                .Param("id", doorId.ToString(CultureInfo.InvariantCulture))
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
