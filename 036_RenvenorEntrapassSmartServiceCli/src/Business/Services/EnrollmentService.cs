/*
 * Reads, counts, creates and deletes controller enrollments keyed by MAC address, each call
 * building one command query and running it through the inherited CommandHandler. Replies go
 * through Map into enrollment models. The model given to AddAsync is mapped the other way, into an
 * EnrollmentControllerDto, before it is sent.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Controllers waiting to be enrolled, known by their MAC address.
    /// </summary>
    public class EnrollmentService : ServiceBase, IEnrollmentService
    {
        public EnrollmentService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// GetStatusAsync sends this same item query, so reading an item and then its status costs
        /// two server calls.
        /// </summary>
        public async Task<EnrollmentModel> GetAsync(string macAdress, CancellationToken cancellationToken = default(CancellationToken))
            => Map<EnrollmentModel>(await CommandHandler.ExecuteGetAsync(new GetEnrollmentItemCommandQuery(macAdress), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<EnrollmentModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<EnrollmentModel>>(await CommandHandler.ExecuteGetAsync(new GetEnrollmentListCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The status items of the enrollment of the given MAC address.
        /// </summary>
        public async Task<IEnumerable<StatusItemModel>> GetStatusAsync(string macAdress, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<StatusItemModel>>((await CommandHandler.ExecuteGetAsync(new GetEnrollmentItemCommandQuery(macAdress), cancellationToken).ConfigureAwait(false))?.StatusItems);

        /// <summary>
        /// The count is returned as the handler gives it, with no Map step.
        /// </summary>
        public async Task<int> GetEnrollmentCountAsync(CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new GetEnrollmentCountCommandQuery(), cancellationToken).ConfigureAwait(false);

        public async Task<bool> AddAsync(EnrollmentControllerModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The model is mapped to an EnrollmentControllerDto before it enters the query.
            // Nothing from the add command's reply is read, and true is returned once the await
            // completes without throwing.
            await CommandHandler.ExecuteAddAsync(new CreateFromEnrollmentListCommandQuery(Map<EnrollmentControllerDto>(model)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public Task<bool> DeleteAsync(string macAddress, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteEnrollmentCommandQuery(macAddress), cancellationToken);
    }
}
