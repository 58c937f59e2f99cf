/*
 * Reads and changes enrollments through the REST API. Lists and counts need only the sdKey, while
 * single entries are addressed by the sdKey together with a MAC address string. Each call builds a
 * fresh query or command, executes it against the endpoint from server configuration and returns
 * the asynchronous response for the caller to consume. Nothing is cached between calls.
 */
using System;

using Indeed;

using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

using Funq;

using Renvenor.Entrapass.Client.Services;

using Renvenor.Entrapass.Configuration;

using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Business.ServiceContracts;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Client.Services.Queries.Enrollment;
using Renvenor.Entrapass.Client.Services.Commands.Enrollment;

namespace Renvenor.Entrapass.Client.Services
{
    public class EnrollmentService : IEnrollmentService
    {
        /// <summary>
        /// Read from server configuration on each access rather than stored, so all calls follow
        /// the current address.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }


        public IAsyncData<IRestResponse> GetEnrollmentCount(Guid sdKey)
        {
            var query = new GetEnrollmentCountRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetEnrollmentList(Guid sdKey)
        {
            var query = new GetEnrollmentListRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The MAC address string is handed to the query unchanged and nothing here normalises or
        /// checks it. DeleteEnrollment keys on the same string, so both must be given in the same
        /// form.
        /// </summary>
        public IAsyncData<IRestResponse> GetEnrollment(Guid sdKey, string macAddress)
        {
            var query = new GetEnrollmentRestQuery(sdKey, macAddress);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteEnrollment(Guid sdKey, string macAddress)
        {
            var command = new DeleteEnrollmentRestCommand(sdKey, macAddress);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Creation takes a DTO rather than a MAC address. Any key for later lookups or deletes
        /// must come from what that DTO carries.
        /// </summary>
        public IAsyncData<IRestResponse> AddEnrollment(Guid sdKey, EnrollmentCreationDTO dto)
        {
            var command = new AddEnrollmentRestCommand(sdKey, dto);
            return command.Execute(apiEndpoint);
        }
    }
}
