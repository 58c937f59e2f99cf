/*
 * Saves changes to an existing access level. The DTO is flagged as modified, serialized to
 * namespace-free XML and PUT with the session key to the path of its ID, and the reply maps to
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.AccessLevels
{
    internal class UpdateAccessLevelRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly AccessLevelDTO accessLevel;

        internal UpdateAccessLevelRestCommand(Guid sdKey, AccessLevelDTO accessLevel)
        {
            this.sdKey = sdKey;
            this.accessLevel = accessLevel;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This must come before serialization so the flag lands in the body, and the caller's
            // DTO keeps the new State afterwards.
            accessLevel.State = "Modified";
            var stream = SerializeWithoutNamespaces(accessLevel);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("AccessLevels/{0}", accessLevel.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // Unlike the add command, this one does not read the reply body.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(accessLevel),
                response => RestResponse.Empty);
        }
    }
}
