/*
 * Declares the reader driver shapes. ReaderDriverDto holds a name and two optional yes/no flags
 * through BooleanXmlSerializable. ReaderDriversDto collects ReaderDriver children flatly under a
 * ReaderDrivers root, and ReaderTemplateDto adds nothing to DataComponentDto. Null members are
 * skipped on serialization by their ShouldSerialize methods.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ReaderDriver", IsNullable = false, Namespace = "")]
    public class ReaderDriverDto : DataComponentDto
    {
        [XmlElement(ElementName = "ReaderDriverName")]
        public string ReaderDriverName { get; set; }

        [XmlElement(ElementName = "Default")]
        public BooleanXmlSerializable? Default { get; set; }

        [XmlElement(ElementName = "ExitDoorSupported")]
        public BooleanXmlSerializable? ExitDoorSupported { get; set; }

        public bool ShouldSerializeReaderDriverName()
        {
            return ReaderDriverName != null;
        }

        public bool ShouldSerializeDefault()
        {
            return Default.HasValue;
        }

        public bool ShouldSerializeExitDoorSupported()
        {
            return ExitDoorSupported.HasValue;
        }

    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ReaderDrivers", IsNullable = false, Namespace = "")]
    public class ReaderDriversDto

    {
        /// <summary>
        /// A flat list: each ReaderDriver child of the root becomes one entry, with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "ReaderDriver", IsNullable = false, Namespace = "")]
        public ReaderDriverDto[] Items { get; set; }

    }

    /// <summary>
    /// Declares no members of its own; it only gives DataComponentDto's content the ReaderTemplate
    /// root element name.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ReaderTemplate", IsNullable = false, Namespace = "")]
    public class ReaderTemplateDto : DataComponentDto

    {

    }
}
