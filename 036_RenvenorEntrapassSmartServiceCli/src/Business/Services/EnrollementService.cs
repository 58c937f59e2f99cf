/*
 * Serves the enrollment list through one lazily created instance reached by Current. The method
 * builds a query for the system in the smart service's login options, runs it with the operator's
 * session key, and maps the reply to models.
 */
using System.Collections.Generic;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class EnrollementService : IEnrollementService
    {
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first reads of Current
        /// share one instance.
        /// </summary>
        private static readonly Lazy<IEnrollementService> Instance = new Lazy<IEnrollementService>(() => new EnrollementService());
        public static IEnrollementService Current => Instance.Value;

        public async Task<IEnumerable<EnrollmentModel>> GetEnrollmentListAsync(ISmartService smartService, CancellationToken cancellationToken)
        {
            var q = new GetEnrollmentListCommandQuery(smartService.LoginOptions.System);
            // The session key is read when this line runs, so a key replaced afterwards is not
            // used by this call.
            var enrollmentListDto = await q.ExecuteAsync(smartService.Operator.SessionKey, cancellationToken).ConfigureAwait(false);
            return EnrollmentModelMap.ToModel(enrollmentListDto);
        }
    }
}
