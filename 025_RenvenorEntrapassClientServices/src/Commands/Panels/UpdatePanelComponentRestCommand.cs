/*
 * Saves a changed panel component. The DTO is marked Modified, serialized to XML and sent as a PUT
 * to PanelComponents/{ID}, and the integer in the reply is wrapped as the result.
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
    internal class UpdatePanelComponentRestCommand : BaseEntrapassRest
    {
        private const string MODIFIED = "Modified";
        private readonly Guid sdKey;
        private readonly PanelComponentDTO dto;

        internal UpdatePanelComponentRestCommand(Guid sdKey, PanelComponentDTO dto)
        {
            this.sdKey = sdKey;
            this.dto = dto;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The flag is written onto the caller's DTO before serialization, so both the body and
            // the request text include it.
            this.dto.State = MODIFIED;
            var stream = SerializeWithoutNamespaces(this.dto);
            // The path uses the DTO's own ID, so the component must already carry its identifier.
            // For example, ID 5 gives PanelComponents/5.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("PanelComponents/{0}", this.dto.ID)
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
                    // The reply stream is read as a single integer and returned wrapped, with no
                    // check of its value.
                    var exists = DeserializeWithoutNamespaces<int>(response.Stream);
                    return RestResponse.Wrap(exists);
                });
        }
    }
}
