/*
 * Sends an enrollment DTO to the Enrollments endpoint as an XML POST body under the given session
 * key. Success is reported with an empty response, not with any parsed result.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Enrollment
{
    /// <summary>
    /// Create an enrollment command
    /// </summary>
    public class AddEnrollmentRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly EnrollmentCreationDTO internalEnrollment; 
        
        /// <summary>
        /// Keeps the session key and the DTO reference. Nothing is sent until Execute is called
        /// with the server's base endpoint.
        /// </summary>
        internal AddEnrollmentRestCommand(Guid sdKey, EnrollmentCreationDTO dto)
        {
            this.sdKey = sdKey;
            this.internalEnrollment = dto;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The body stream is built before the query so that Post can take it. The request
            // lambda below serializes the same DTO again into text for SelectResponse.
            Stream stream = SerializeWithoutNamespaces(internalEnrollment);
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .Endpoint("Enrollments")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();
            return SelectResponse(query, qb.Uri.ToString(),
                //
                // Request
                //
                () => SerializeToStringWithoutNamespaces(internalEnrollment),
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
