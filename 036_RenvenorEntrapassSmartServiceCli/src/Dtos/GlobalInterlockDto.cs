/*
 * Describes one global interlock in XML as a GlobalInterlock element with an integer index and an
 * optional name.
 */
using System.Net.Http;


namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "GlobalInterlock", IsNullable = false, Namespace = "")]
    public class GlobalInterlockDto
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GlobalInterlockIndex")]
        public int GlobalInterlockIndex { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GlobalInterlockName")]
        public string GlobalInterlockName { get; set; }

        /// <summary>
        /// XmlSerializer calls this by naming convention, so a null name leaves the
        /// GlobalInterlockName element out of the output, while the non-nullable index is always
        /// written.
        /// </summary>
        public bool ShouldSerializeGlobalInterlockName()
        {
            return GlobalInterlockName != null;
        }
    }
}
