/*
 * Retrieves the enrollment list using only the session key and returns the response deserialized
 * into EnrollmentListDTO.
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
    public class GetEnrollmentListRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetEnrollmentListRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The chain marks the query with the session key, turns off the builder's built-in
            // cache and adds exception catching. Tracer.Write then logs the finished builder
            // before ToQuery.
            var builder = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("Enrollments")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            IQuery query = builder.ToQuery();

            Func<QueryResponse, IRestResponse> func = (response) =>
            {
                // The deserialized EnrollmentListDTO is returned as the IRestResponse without any
                // wrapping.
                return DeserializeWithoutNamespaces<EnrollmentListDTO, EnrollmentListDTO>(response.Stream);
            };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, func);
        }
    }
}
