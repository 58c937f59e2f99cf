/*
 * Sends one door access level to the server as an XML PUT under the given session key; the
 * response mapper ignores the reply and returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.AccessLevels
{
    internal class UpdateDoorAccessLevelRestCommand : BaseEntrapassRest
    {
        private readonly DoorAccessLevelDTO internalAccessLevel;
        private readonly Guid sdKey;

        /// <summary>
        /// Both values are stored as given with no checks, so a null DTO only fails when Execute
        /// uses it.
        /// </summary>
        internal UpdateDoorAccessLevelRestCommand(Guid sdKey, DoorAccessLevelDTO a)
        {
            this.sdKey = sdKey;
            internalAccessLevel = a;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var body = SerializeWithoutNamespaces(internalAccessLevel);
            // The path comes from the DTO's DoorId, so DoorId 7 targets AccessLevelDoors/7.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint(string.Format("AccessLevelDoors/{0}", internalAccessLevel.DoorId))
                .ContentType("application/xml")
                .Put(body)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(),
                () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
