/*
 * Binds the GatewaySite XML root to DataComponentDto and adds no members of its own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("GatewaySite", Namespace="", IsNullable=false)]
    public class GatewaySiteDto : DataComponentDto {

    }
}
