/*
 * Lists enrollment records asynchronously from an ISmartService passed in on each call, together
 * with a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IEnrollementService
    {
        Task<IEnumerable<EnrollmentModel>> GetEnrollmentListAsync(ISmartService smartService, CancellationToken cancellationToken);
    }
}
