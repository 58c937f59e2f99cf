/*
 * Adds no fields of its own; it maps the DataComponentDto fields to the XML root SecurityLevel.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SecurityLevel", IsNullable=false, Namespace="")]
    public class SecurityLevelDto : DataComponentDto
    {
    }
}
