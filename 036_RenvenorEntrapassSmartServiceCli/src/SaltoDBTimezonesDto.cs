/*
 * Reads a SaltoDBTimezones root whose TimezonesList wrapper holds Timezone elements, each mapped
 * to a TimezonesListDto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoDBTimezones", IsNullable = false, Namespace = "")]
public class SaltoDBTimezonesDto
{
    [XmlArray(ElementName = "TimezonesList")]
    [XmlArrayItem(ElementName = "Timezone")]
    public List<TimezonesListDto> TimezonesList { get; set; }
}
