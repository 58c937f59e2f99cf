/*
 * Carries two independent lists under a SaltoDBPPDDoor root. EncoderItem elements sit inside
 * EncoderItemList, and DoorItem elements sit inside DoorItemList, each with its own wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoDBPPDDoor", IsNullable = false, Namespace = "")]
public class SaltoDBPPDDoorDto
{
    [XmlArray(ElementName = "EncoderItemList")]
    [XmlArrayItem(ElementName = "EncoderItem")]
    public List<EncoderItemListDto> EncoderItemList { get; set; }

    [XmlArray(ElementName = "DoorItemList")]
    [XmlArrayItem(ElementName = "DoorItem")]
    public List<DoorItemListDto> DoorItemList { get; set; }
}
