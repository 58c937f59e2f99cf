/*
 * Asks the enrollment count endpoint for a number, sending only the session key, and returns that
 * count as an IRestResponse.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.Enrollment
{
    public class GetEnrollmentCountRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetEnrollmentCountRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder
                .Create(endPoint)
                .FormatedEndpoint("EnrollmentCount")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            IQuery query = builder.ToQuery();

            Func<QueryResponse, IRestResponse> func = (response) =>
            {
                // The body deserializes to a plain int, which is not an IRestResponse, so
                // RestResponse.Wrap turns it into one. The DTO-based queries beside this one
                // return their deserialized object directly.
                return RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream));
            };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, func);
        }
    }
}
