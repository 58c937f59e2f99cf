/*
 * Turns enrollment DTOs from the query layer into EnrollmentModel objects, copying the MAC address
 * and serial number and converting KtType to KTTypes.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public static class EnrollmentModelMap
    {
        public static IEnumerable<EnrollmentModel> ToModel(EnrollmentListDto dto)
        {
            // A null dto throws here. A null Items gives null rather than an empty set, and
            // ToArray maps every item at once.
            var items = dto.Items;

            return items?.Select(ToModel).ToArray();
        }

        /// <summary>
        /// KtType goes through the ToEnum&lt;KTTypes&gt; helper; a null dto throws.
        /// </summary>
        public static EnrollmentModel ToModel(EnrollmentDto dto)
        {
            var model = new EnrollmentModel
            {
                MacAddress = dto.MacAddress,
                KtType = dto.KtType.ToEnum<KTTypes>(),
                SerialNumber = dto.SerialNumber
            };

            return model;
        }
    }
}
