using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access enrollments
    /// </summary>
    public class EnrollmentService
    {
        /// <summary>
        /// All enrollment operations go through this context. The service itself keeps no state.
        /// </summary>
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public EnrollmentService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Request all enrollments in system
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>List of enrollments</returns>
        public Task<IEnumerable<EnrollmentModel>> GetListAsync(CancellationToken cancellationToken)
        {
            return context.Enrollment.GetListAsync(cancellationToken);
        }

        /// <summary>
        /// Request status of enrollment reader
        /// </summary>
        /// <param name="macAddress">Mac address</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Status list</returns>
        public Task<IEnumerable<StatusItemModel>> GetStatusAsync(string macAddress, CancellationToken cancellationToken)
        {
            // The reader is identified by its MAC address string, not by a numeric id. The string
            // is passed on as given.
            return context.Enrollment.GetStatusAsync(macAddress, cancellationToken);
        }

        /// <summary>
        /// Request enrollment count
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Number of reader for enrollment</returns>
        public Task<int> GetEnrollmentCountAsync(CancellationToken cancellationToken)
        {
            // This is a count of enrollment readers, not of enrolled cards.
            return context.Enrollment.GetEnrollmentCountAsync(cancellationToken);
        }

        /// <summary>
        /// Add enrollment reader
        /// </summary>
        /// <param name="model">Enrollment model</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> AddAsync(EnrollmentControllerModel model, CancellationToken cancellationToken)
        {
            // True or false comes straight from the backend. Nothing is validated here.
            return context.Enrollment.AddAsync(model, cancellationToken);
        }

        /// <summary>
        /// Delete enrollment reader
        /// </summary>
        /// <param name="macAddress">Mac address of enrollment</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True on success or false on failure</returns>
        public Task<bool> DeleteAsync(string macAddress, CancellationToken cancellationToken)
        {
            // Deletion is keyed by MAC address, so the value must match the one the reader was
            // added with.
            return context.Enrollment.DeleteAsync(macAddress, cancellationToken);
        }
    }
}
