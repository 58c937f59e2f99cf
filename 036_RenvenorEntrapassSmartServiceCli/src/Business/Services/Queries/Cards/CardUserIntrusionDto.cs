/*
 * Maps one CardUserIntrusion XML element to and from a plain object for XmlSerializer, with no
 * namespace and a nullable root. Id and State are typed, while PanelId and ComponentId stay as
 * strings.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;


namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {

  [XmlType(AnonymousType = true)]
  [XmlRoot(ElementName = "CardUserIntrusion", Namespace = "", IsNullable = true)]
  public class CardUserIntrusionDto {
    [XmlElement(ElementName = "ID")]
    public int Id { get; set; }
    [XmlElement(ElementName = "State")]
    public StateType State { get; set; }
    [XmlElement(ElementName = "PanelID")]
    public string PanelId { get; set; }
    [XmlElement(ElementName = "ComponentID")]
    public string ComponentId { get; set; }

  }
}
