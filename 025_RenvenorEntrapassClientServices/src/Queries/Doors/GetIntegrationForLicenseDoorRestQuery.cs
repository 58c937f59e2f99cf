/*
 * Reads the "LicenseDoorIntegrations" endpoint for one session and deserializes the response into
 * a LicenseDoorIntegrationsDTO. Its builder chain has no CatchExceptions step.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using RestResponse = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
#region Methods

    public class GetIntegrationForLicenseDoorRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// The constructor stores this key, and each Execute call passes it to SessionKey when it
        /// builds the query.
        /// </summary>
        private readonly Guid sdKey;

        public GetIntegrationForLicenseDoorRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("LicenseDoorIntegrations")
                .SessionKey(sdKey)
                .NoBuiltinCache();

            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The deserializer uses LicenseDoorIntegrationsDTO for both of its generic arguments.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<LicenseDoorIntegrationsDTO, LicenseDoorIntegrationsDTO>(response.Stream));
        }
    }
#endregion
}
