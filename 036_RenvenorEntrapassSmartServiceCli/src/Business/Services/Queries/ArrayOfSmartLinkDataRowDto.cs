/*
 * Maps an ArrayOfSmartLinkDataRow XML element to an array of rows, and turns it into one string
 * dictionary per row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlRoot(ElementName = "ArrayOfSmartLinkDataRow", IsNullable = false)]
    public class ArrayOfSmartLinkDataRowDto
    {
        [XmlElement(ElementName = "SmartLinkDataRow")]
        public SmartLinkDataRowDto[] Items
        {
            get => items;
            // A null assignment is stored as an empty array, so Items is non-null after any set,
            // though still null before one.
            set => items = value ?? new SmartLinkDataRowDto[0];
        }

        SmartLinkDataRowDto[] items;
    }

    public static class ArrayOfSmartLinkDataRowDtoExtensions
    {
        public static IEnumerable<IDictionary<string, string>> ToDictionary(this ArrayOfSmartLinkDataRowDto dto)
        {
            // A null DTO or null Items gives an empty list; otherwise the projection is lazy and
            // converts rows only when enumerated.
            return dto?.Items
                ?.Select(smartLinkDataRow => smartLinkDataRow.ToDictionary())
                ?? new List<IDictionary<string, string>>(0);
        }
    }
}
