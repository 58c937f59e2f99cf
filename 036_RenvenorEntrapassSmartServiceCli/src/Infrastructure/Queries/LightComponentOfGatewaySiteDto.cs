/*
 * Binds the LightComponentOfGatewaySite root to LightComponentDto, adding no members.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("LightComponentOfGatewaySite", Namespace="", IsNullable=false)]
    public class LightComponentOfGatewaySiteDto : LightComponentDto {

    }
}
