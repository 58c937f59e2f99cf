/*
 * Unlocks a door by sending a body-less PUT to UnlockDoor, with the integer door ID rendered as
 * text for the id parameter under the session key. The response is reduced to RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class UnlockDoorRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int doorId;

        internal UnlockDoorRestCommand(Guid sdKey, int doorId)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Unlike the string-ID door commands, the ID here is an int. It is formatted with the
            // invariant culture, so for example 7 becomes 7 whatever the current culture is.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("UnlockDoor")
                .Put()
                .SessionKey(sdKey)
                .Param("id", doorId.ToString(CultureInfo.InvariantCulture))
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
