/*
 * Maps a ModuleItem XML element describing one module, on top of DataComponentDto: its serial
 * number, class, type, associated door, reader template and the usage of two terminals. Every
 * field, including the IDs, is held as text, so nothing is parsed or validated on read, and each
 * field is written only when non-null.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ModuleItem", IsNullable = false, Namespace = "")]
    public class ModuleItemDto : DataComponentDto
    {
        [XmlElement(ElementName = "ModuleSerialNumber")]
        public string ModuleSerialNumber { get; set; }

        [XmlElement(ElementName = "ModuleClass")]
        public string ModuleClass { get; set; }

        [XmlElement(ElementName = "ModuleType")]
        public string ModuleType { get; set; }

        /// <summary>
        /// The door and template IDs are strings here, so callers parse them if they need numbers.
        /// </summary>
        [XmlElement(ElementName = "ModuleAssociatedDoorId")]
        public string ModuleAssociatedDoorId { get; set; }

        [XmlElement(ElementName = "ModuleReaderTemplateId")]
        public string ModuleReaderTemplateId { get; set; }

        /// <summary>
        /// The terminal usages come as a fixed pair of fields rather than a list, one field per
        /// terminal.
        /// </summary>
        [XmlElement(ElementName = "ModuleTerminal1Usage")]
        public string ModuleTerminal1Usage { get; set; }

        [XmlElement(ElementName = "ModuleTerminal2Usage")]
        public string ModuleTerminal2Usage { get; set; }

        /// <summary>
        /// XmlSerializer links this method to ModuleSerialNumber by name, and an empty string still
        /// passes the check and is written.
        /// </summary>
        public bool ShouldSerializeModuleSerialNumber()
        {
            return this.ModuleSerialNumber != null;
        }

        public bool ShouldSerializeModuleClass()
        {
            return this.ModuleClass != null;
        }

        public bool ShouldSerializeModuleType()
        {
            return this.ModuleType != null;
        }

        public bool ShouldSerializeModuleAssociatedDoorId()
        {
            return this.ModuleAssociatedDoorId != null;
        }

        public bool ShouldSerializeModuleReaderTemplateId()
        {
            return this.ModuleReaderTemplateId != null;
        }

        public bool ShouldSerializeModuleTerminal1Usage()
        {
            return this.ModuleTerminal1Usage != null;
        }

        public bool ShouldSerializeModuleTerminal2Usage()
        {
            return this.ModuleTerminal2Usage != null;
        }
    }
}
