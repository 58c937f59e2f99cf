/*
 * Reuses everything in LightComponentDto and changes only the XML root element name to
 * LightComponentOfDoor.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("LightComponentOfDoor", Namespace = "", IsNullable = false)]
    public class LightComponentOfDoorDto : LightComponentDto
    {

    }
}
