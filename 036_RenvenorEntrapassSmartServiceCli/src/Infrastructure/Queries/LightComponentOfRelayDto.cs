/*
 * Gives the fields inherited from LightComponentDto their own XML root element name,
 * LightComponentOfRelay, with no namespace.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="LightComponentOfRelay", IsNullable=false, Namespace="")]
    public class LightComponentOfRelayDto : LightComponentDto
    {
    }
}
