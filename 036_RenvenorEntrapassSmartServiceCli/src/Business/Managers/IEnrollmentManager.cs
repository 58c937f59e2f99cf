/*
 * Declares one asynchronous call that returns the enrollment list, cancellable through its
 * CancellationToken.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

    public interface IEnrollmentManager
    {
        Task<IEnumerable<EnrollmentModel>> GetEnrollmentListAsync(CancellationToken cancellationToken);
    }
}
