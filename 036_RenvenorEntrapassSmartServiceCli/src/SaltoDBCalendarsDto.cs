/*
 * Reads a SaltoDBCalendars root whose CalendarsList wrapper holds Calendars elements. The item
 * name is plural, and each item maps to a CalendarsItemListDto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoDBCalendars", IsNullable = false, Namespace = "")]
public class SaltoDBCalendarsDto
{
    [XmlArray(ElementName = "CalendarsList")]
    [XmlArrayItem(ElementName = "Calendars")]
    public List<CalendarsItemListDto> CalendarsItemList { get; set; }
}
