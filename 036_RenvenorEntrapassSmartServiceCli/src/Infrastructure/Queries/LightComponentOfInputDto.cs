/*
 * Gives LightComponentDto the root element name LightComponentOfInput, adding no members of its
 * own.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LightComponentOfInput", Namespace = "", IsNullable = false)]
    public class LightComponentOfInputDto : LightComponentDto
    {
    }
}
