/*
 * Creates a panel: the DTO is flagged Added, serialized to XML and POSTed to the fixed path
 * Panels/0. The reply body is then read as an integer and wrapped as the result.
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
    internal class AddPanelRestCommand : BaseEntrapassRest
    {
        private const string ADDED = "Added";
        private readonly Guid sdKey;
        private readonly PanelDTOAddEdit dto;

        /// <summary>
        /// Only stores the references, so the DTO is not copied.
        /// </summary>
        internal AddPanelRestCommand(Guid sdKey, PanelDTOAddEdit dto)
        {
            this.sdKey = sdKey;
            this.dto = dto;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // State must be set before serialization so that the flag is part of the body. It is
            // written onto the caller's DTO.
            this.dto.State = ADDED;
            Stream stream = SerializeWithoutNamespaces(this.dto);
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .Endpoint("Panels/0")
                .ContentType("application/xml")
                .Post(stream)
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
                    // Whatever integer the reply stream holds is returned wrapped, and this class
                    // checks nothing about its value.
                    var exists = DeserializeWithoutNamespaces<int>(response.Stream);
                    return RestResponse.Wrap(exists);
                });
        }
    }
}
