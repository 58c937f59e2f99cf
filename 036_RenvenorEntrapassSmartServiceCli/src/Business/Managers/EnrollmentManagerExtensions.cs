using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Extensions for the <see cref="IEnrollmentManager"/> object.
    /// </summary>
    public static class EnrollmentManagerExtensions
    {
        /// <summary>
        /// Gets the list asynchronous.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list.</returns>
        public static Task<IEnumerable<EnrollmentModel>> GetEnrollmentListAsync(this IEnrollmentManager manager) => manager.GetEnrollmentListAsync(CancellationToken.None);

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list.</returns>
        public static IEnumerable<EnrollmentModel> GetEnrollmentList(this IEnrollmentManager manager) => AsyncHelper.RunSync(manager.GetEnrollmentListAsync);
    }
}
