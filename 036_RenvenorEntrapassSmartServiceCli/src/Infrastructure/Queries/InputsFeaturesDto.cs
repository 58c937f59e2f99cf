/*
 * Holds the InputFeaturesDto entries of an InputsFeatures root; XmlElement on Items makes each
 * entry a direct InputFeatures child, with no extra wrapper element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "InputsFeatures", Namespace = "", IsNullable = false)]
    public class InputsFeaturesDto
    {
        [System.Xml.Serialization.XmlElementAttribute("InputFeatures", Namespace = "", IsNullable = false)]
        public InputFeaturesDto[] Items
        {
            get;
            set;
        }
    }
}
