/*
 * Async contract for enrollments keyed by a MAC address string: fetch one, list all, read status
 * items, count them, add one from an EnrollmentControllerModel, or delete one. Add and delete
 * report a bool outcome.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IEnrollmentService
    {
        Task<EnrollmentModel> GetAsync(string macAdress, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<EnrollmentModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns a sequence of StatusItemModel for one address, not a single status value.
        /// </summary>
        Task<IEnumerable<StatusItemModel>> GetStatusAsync(string macAdress, CancellationToken cancellationToken = default(CancellationToken));
        Task<int> GetEnrollmentCountAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> AddAsync(EnrollmentControllerModel model, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> DeleteAsync(string macAddress, CancellationToken cancellationToken = default(CancellationToken));
    }
}
