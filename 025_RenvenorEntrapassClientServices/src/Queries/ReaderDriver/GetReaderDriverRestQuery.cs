/*
 * Lists reader drivers for one controller type and deserializes them as ReaderDriversDTO. The path
 * stays fixed at "ReaderDrivers", and controllerTypeId is sent as the "KTType" query parameter, so
 * the type narrows the request without changing the path.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.ReaderDriver
{
    internal class GetReaderDriverRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The field name and the parameter name it is sent under, "KTType", differ. Nothing here
        /// checks the value before it is added.
        /// </summary>
        private readonly string controllerTypeId;

        internal GetReaderDriverRestQuery(Guid sdKey, string controllerTypeId)
        {
            this.sdKey = sdKey;
            this.controllerTypeId = controllerTypeId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ReaderDrivers")
                .SessionKey(sdKey)
                .Param("KTType", controllerTypeId)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ReaderDriversDTO, ReaderDriversDTO>(response.Stream));
        }
    }
}
