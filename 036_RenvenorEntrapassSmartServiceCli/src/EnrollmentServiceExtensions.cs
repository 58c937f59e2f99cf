using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IEnrollmentService"/>.
    /// </summary>
    public static class EnrollmentServiceExtensions
    {
        /// <summary>
        /// Gets the complete list of Enrollment objects contained in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEnrollmentService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="EnrollmentModel"/> objects.</returns>
        public static IEnumerable<EnrollmentModel> GetList(this IEnrollmentService service) => AsyncHelper.RunSync(() => service.GetListAsync());

        /// <summary>
        /// Gets the total count of Enrollment objects contained in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEnrollmentService"/> interface.</param>
        public static int GetEnrollmentCount(this IEnrollmentService service) => AsyncHelper.RunSync(() => service.GetEnrollmentCountAsync());
    }
}
