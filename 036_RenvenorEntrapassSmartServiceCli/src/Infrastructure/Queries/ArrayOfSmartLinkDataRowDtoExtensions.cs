/*
 * Turns a data row list into one string dictionary per row.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Collections.Generic;
    using System.Linq;

    public static class ArrayOfSmartLinkDataRowDtoExtensions
    {
        /// <summary>
        /// A null dto or null Items gives an empty list rather than null, and each row is converted
        /// by its own ToDictionary.
        /// </summary>
        public static IEnumerable<IDictionary<string, string>> ToDictionary(this ArrayOfSmartLinkDataRowDto dto)
            => dto?.Items?.Select(smartLinkDataRow => smartLinkDataRow.ToDictionary()) ?? new List<IDictionary<string, string>>(0);
    }
}
