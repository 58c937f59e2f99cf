/*
 * Root ArrayOfLightComponentOfAccount holding repeated LightComponentOfAccount elements as an
 * array, extending ArrayOfLightComponentDto; GetAccountsCommandQuery deserializes its reply into
 * this.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "ArrayOfLightComponentOfAccount", Namespace = "",
        IsNullable = false)]
    public class ArrayOfLightComponentOfAccountDto : ArrayOfLightComponentDto
    {
        [System.Xml.Serialization.XmlElementAttribute("LightComponentOfAccount")]
        public LightComponentOfAccountDto[] Items { get; set; }
    }
}
