// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.SmartService.Client
{
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// XML shape of one panel entry under a LightComponentOfPanel root; it adds nothing to the base
    /// light component but the element name.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfPanel", IsNullable = false, Namespace = "")]
    public class LightComponentOfPanelDto : LightComponentDto
    {
    }
}
