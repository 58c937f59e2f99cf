/*
 * Saves changes to an existing panel by marking the DTO Modified, sending it as an XML PUT to
 * Panels/{ID} and wrapping the integer the server returns.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Panels
{
    internal class UpdatePanelRestCommand : BaseEntrapassRest
    {
        private const string MODIFIED = "Modified";
        private readonly Guid sdKey;
        private readonly PanelDTOAddEdit dto;

        internal UpdatePanelRestCommand(Guid sdKey, PanelDTOAddEdit dto)
        {
            this.sdKey = sdKey;
            this.dto = dto;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // State is set first because serialization captures the DTO at this moment. The change
            // stays on the caller's object.
            this.dto.State = MODIFIED;
            Stream stream = SerializeWithoutNamespaces(this.dto);
            // Unlike the add command, which posts to Panels/0, this one targets the panel's own
            // ID, so ID 3 gives Panels/3.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Panels/{0}", this.dto.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(this.sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();

            return SelectResponse(query, qb.Uri.ToString(),
                //
                // Request
                //
                () => SerializeToStringWithoutNamespaces(this.dto),
                //
                // Response
                //
                response =>
                {
                    // The integer read from the reply is passed back wrapped. The request text
                    // lambda re-serializes the same modified DTO.
                    var exists = DeserializeWithoutNamespaces<int>(response.Stream);
                    return RestResponse.Wrap(exists);
                });
        }
    }
}
