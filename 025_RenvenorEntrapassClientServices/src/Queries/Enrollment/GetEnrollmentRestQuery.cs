/*
 * Fetches a single enrollment addressed by a MAC address in the URL path and returns it
 * deserialized into EnrollmentDTO. The session key and MAC address are fixed at construction and
 * reused by every Execute call.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.Enrollment
{
    public class GetEnrollmentRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string macAddress;

        public GetEnrollmentRestQuery(Guid sdKey, string macAddress)
        {
            this.sdKey = sdKey;
            // Neither value is validated. An empty MAC address gives the same path as a null one:
            // the collection path with a trailing slash.
            this.macAddress = macAddress;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The MAC address is concatenated straight into the path, so it is not escaped here; a
            // null address gives "Enrollments/".
            var builder = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("Enrollments/" + macAddress)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            IQuery query = builder.ToQuery();

            Func<QueryResponse, IRestResponse> func = (response) =>
            {
                // The single enrollment object is returned directly as the IRestResponse.
                return DeserializeWithoutNamespaces<EnrollmentDTO, EnrollmentDTO>(response.Stream);
            };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, func);
        }
    }
}
