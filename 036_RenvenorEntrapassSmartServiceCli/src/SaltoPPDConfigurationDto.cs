/*
 * Configuration under a SaltoPPDConfiguration root. The encoder id and the two menu toggles are
 * nullable ints, so unset values are left out rather than written as 0, and PIN travels as text.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;

[XmlType(AnonymousType = true)]
[XmlRoot(ElementName = "SaltoPPDConfiguration", IsNullable = false, Namespace = "")]
public class SaltoPPDConfigurationDto
{
    [XmlElement(ElementName = "EncoderID")]
    public int? EncoderID { get; set; }

    [XmlElement(ElementName = "EncoderName")]
    public string EncoderName { get; set; }

    [XmlElement(ElementName = "EnableMenuInitializeDoors")]
    public int? EnableMenuInitializeDoors { get; set; }

    [XmlElement(ElementName = "EnableMenuEmergencyOpen")]
    public int? EnableMenuEmergencyOpen { get; set; }

    [XmlElement(ElementName = "PIN")]
    public string PIN { get; set; }

    /// <summary>
    /// The nested DoorIDList type defines the inner shape of this element. This property only names
    /// the element and places it under the root.
    /// </summary>
    [XmlElement(ElementName = "DoorIDList")]
    public DoorIDList DoorIDList { get; set; }
}
