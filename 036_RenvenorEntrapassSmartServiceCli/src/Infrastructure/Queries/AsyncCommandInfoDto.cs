/*
 * XML shape of one AsyncCommandInfo element holding an optional ActionField name and its
 * ActionValue, both as text.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AsyncCommandInfo", Namespace = "", IsNullable = false)]
    public class AsyncCommandInfoDto
    {
        [XmlElement(ElementName = "ActionField")]
        public string ActionField
        {
            get; set;
        }
        /// <summary>
        /// XmlSerializer calls this before writing ActionField and skips the element when the value
        /// is null.
        /// </summary>
        public bool ShouldSerializeActionField()
        {
            return this.ActionField != null;
        }

        [XmlElement(ElementName = "ActionValue")]
        public string ActionValue
        {
            get; set;
        }
        /// <summary>
        /// Same rule for ActionValue, so a null value produces no element.
        /// </summary>
        public bool ShouldSerializeActionValue()
        {
            return this.ActionValue != null;
        }
    }
}
