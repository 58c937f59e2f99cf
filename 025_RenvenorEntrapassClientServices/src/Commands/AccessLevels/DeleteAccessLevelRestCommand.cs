/*
 * Deletes an access level with an HTTP DELETE, sent with the session key, to the path built from
 * the DTO's ID. No body is sent, and any reply maps to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.AccessLevels
{
    internal class DeleteAccessLevelRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Only ID is read from this DTO, and its State is left untouched, unlike in the add and
        /// update commands.
        /// </summary>
        private readonly AccessLevelDTO accessLevel;

        internal DeleteAccessLevelRestCommand(Guid sdKey, AccessLevelDTO accessLevel)
        {
            this.sdKey = sdKey;
            this.accessLevel = accessLevel;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("AccessLevels/{0}", accessLevel.ID)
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
