/*
 * Fetches recent access records for one door from LastDoorAccess, passing the door ID and an
 * access type string as query parameters under the session key. It is the only door command that
 * returns data.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{
    internal class GetLastDoorAccessRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string doorId;
        private readonly string doorAccess;

        internal GetLastDoorAccessRestCommand(Guid sdKey, string doorId, string doorAccess)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
            this.doorAccess = doorAccess;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // No verb method is called on this builder, unlike every other command here, and no
            // body is attached.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("LastDoorAccess")
                .SessionKey(sdKey)
                .Param("id", doorId)
                .Param("accessType", doorAccess)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The response stream is deserialized into ArrayOfSmartLinkDataRowDTO, the same type
            // being given for both type arguments.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
