/*
 * Describes one graphic double-click definition as a GraphicDblClickDefinition element on top of
 * DataComponentDto. It carries an object number, a code and an optional name.
 */
using System.Net.Http;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;


namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "GraphicDblClickDefinition", IsNullable = false, Namespace = "")]
    public class GraphicDblClickDefinitionDto : DataComponentDto
    {
        /// <summary>
        /// DblClickObject and DblClickCode are plain ints, so they are always written, and a
        /// missing element reads back as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DblClickObject")]
        public int DblClickObject { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DblClickName")]
        public string DblClickName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DblClickCode")]
        public int DblClickCode { get; set; }

        /// <summary>
        /// XmlSerializer consults this by naming convention, so DblClickName is emitted only when
        /// it is not null.
        /// </summary>
        public bool ShouldSerializeDblClickName()
        {
            return DblClickName != null;
        }
    }
}
