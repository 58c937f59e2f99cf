/*
 * Binds the LightComponentOfGateway root to LightComponentDto, adding no members.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("LightComponentOfGateway", Namespace="", IsNullable=false)]
    public class LightComponentOfGatewayDto : LightComponentDto {
        
    }
}
