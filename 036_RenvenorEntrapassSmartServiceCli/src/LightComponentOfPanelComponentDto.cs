// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// XML shape of one panel component entry, read from a LightComponentOfPanelComponent element
    /// in no namespace; it adds only an optional owner to the base light component.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfPanelComponent", IsNullable = false, Namespace = "")]
    public class LightComponentOfPanelComponentDto : LightComponentDto
    {
        [XmlElement(ElementName = "Owner")]
        public int? Owner { get; set; }
    }
}
