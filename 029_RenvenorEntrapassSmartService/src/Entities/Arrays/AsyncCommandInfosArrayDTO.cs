/*
 * Wraps a list of async command infos. Each AsyncCommandInfo element sits directly under the
 * AsyncCommandInfos root, with no extra wrapper element.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities.Arrays
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AsyncCommandInfos", IsNullable = false)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "These are actually data strucures / entities")]
    public class AsyncCommandInfosArrayDTO
    {
        /// <summary>
        /// Unlike ArrayOfSmartLinkDataRowDTO, nothing here replaces a null Items with an empty
        /// array.
        /// </summary>
        [XmlElement("AsyncCommandInfo", Form = XmlSchemaForm.Unqualified)]
        public AsyncCommandInfoDTO[] Items { get; set; }
    }
}
