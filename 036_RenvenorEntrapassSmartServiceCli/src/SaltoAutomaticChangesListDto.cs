/*
 * The SaltoDBAutomaticChanges root holds an AutomaticChangesList wrapper. Each AutomaticChange
 * child inside it becomes an AutomaticChangeItemDto with an optional ID and Name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoDBAutomaticChanges", IsNullable = false, Namespace = "")]
public class SaltoAutomaticChangesListDto
{
    [XmlArray(ElementName = "AutomaticChangesList")]
    [XmlArrayItem(ElementName = "AutomaticChange")]
    public List<AutomaticChangeItemDto> AutomaticChangesList { get; set; } 
}
