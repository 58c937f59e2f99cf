/*
 * Maps an Operator XML element onto a plain object for XmlSerializer, holding the session text,
 * the numeric ID and ParentId, and the state text.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.SystemOperators
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Operator", IsNullable = false)]
    public class SystemOperatorDto
    {
        [XmlElement(ElementName = "Session")]
        public string Session { get; set; }

        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }

        [XmlElement(ElementName = "State")]
        public string State { get; set; }

        [XmlElement(ElementName = "ParentId")]
        public int ParentId { get; set; }

        /// <summary>
        /// Shared default with null strings and zero ids; every use of Empty refers to this one
        /// object.
        /// </summary>
        public static readonly SystemOperatorDto Empty = new SystemOperatorDto();
    }
}
