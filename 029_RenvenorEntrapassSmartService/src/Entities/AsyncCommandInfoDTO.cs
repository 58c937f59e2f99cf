/*
 * Carries one async command as an action field name, kept as text, and an action value parsed as
 * an int from the AsyncCommandInfo element.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    [XmlRoot(ElementName = "AsyncCommandInfo", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class AsyncCommandInfoDTO
    {
        [XmlElement(ElementName = "ActionField", Form = XmlSchemaForm.Unqualified)]
        public string ActionField { get; set; }

        /// <summary>
        /// If ActionValue is absent it stays 0, but non-numeric text makes deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "ActionValue", Form = XmlSchemaForm.Unqualified)]
        public int ActionValue { get; set; }
    }
}
