/*
 * Issues a DELETE for one enrollment, identified by its id in the path Enrollments/{id}, and
 * returns an empty response.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Enrollment
{
    public class DeleteEnrollmentRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string enrollmentId;

        /// <summary>
        /// The id is a string and goes into the path as given, so a value of "42" yields
        /// Enrollments/42.
        /// </summary>
        internal DeleteEnrollmentRestCommand(Guid sdKey, string enrollmentId)
        {
            this.sdKey = sdKey;
            this.enrollmentId = enrollmentId;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Enrollments/{0}", enrollmentId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();
            // No body is sent, so the request text handed to SelectResponse is the empty string,
            // and the response content is ignored.
            return SelectResponse(query, qb.Uri.ToString(),
                //
                // Request
                //
                () => string.Empty,
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
