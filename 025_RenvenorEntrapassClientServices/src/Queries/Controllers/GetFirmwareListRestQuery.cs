/*
 * Builds a query against the "Firmwares" endpoint under the stored session key, writes the builder
 * to the tracer, and deserializes the response stream into a FirmwaresDTO.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
#region Methods

    internal class GetFirmwareListRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// The constructor sets this Guid once, and every Execute call passes it to SessionKey, so
        /// one instance is tied to one session.
        /// </summary>
        private readonly Guid sdKey;

        public GetFirmwareListRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Firmwares")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
                
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda turns the response stream into a FirmwaresDTO, and the same type fills
            // both generic arguments of the deserializer.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, 
                response => DeserializeWithoutNamespaces<FirmwaresDTO, FirmwaresDTO>(response.Stream));
        }
    }
#endregion
}
