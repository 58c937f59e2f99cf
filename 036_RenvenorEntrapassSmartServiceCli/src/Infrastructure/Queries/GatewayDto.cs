/*
 * Binds the Gateway XML root to DataComponentDto and adds no members of its own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Gateway", Namespace="", IsNullable=false)]
    public class GatewayDto : DataComponentDto {

    }
}
