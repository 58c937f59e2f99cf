/*
 * Maps one CardSecondaryAccessLevel XML element to and from a plain object for XmlSerializer, with
 * no namespace and a nullable root. Only Id and State are typed; the other fields keep the raw
 * element text.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {

  [XmlType(AnonymousType = true)]
  [XmlRoot(ElementName = "CardSecondaryAccessLevel", Namespace = "", IsNullable = true)]
  public class CardSecondaryAccessLevelDto {
    [XmlElement(ElementName = "ID")]
    public int Id { get; set; }
    [XmlElement(ElementName = "State")]
    public StateType State { get; set; }
    [XmlElement(ElementName = "GatewaySiteID")]
    public string GatewaySiteId { get; set; }
    [XmlElement(ElementName = "AccessLevelID")]
    public string AccessLevelId { get; set; }
    /// <summary>
    /// UseEndDate and EndDate are plain strings, so any parsing of flags or dates is left to
    /// callers.
    /// </summary>
    [XmlElement(ElementName = "UseEndDate")]
    public string UseEndDate { get; set; }
    [XmlElement(ElementName = "EndDate")]
    public string EndDate { get; set; }

  }
}
