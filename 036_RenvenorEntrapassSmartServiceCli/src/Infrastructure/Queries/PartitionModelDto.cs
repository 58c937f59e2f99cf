/*
 * Declares the partition shapes. PartitionDetailsDto is the item type of
 * PanelDetailsDto.Partitions and itself wraps a list of zones, while PartitionDto is a flat record
 * with two names. Text properties are skipped on serialization when null.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PartitionDetails", IsNullable = false, Namespace = "")]
    public class PartitionDetailsDto : DataComponentDto
    {
        [XmlElement(ElementName = "PkData")]
        public string PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// The Zones element wraps ZoneDetails children, each read as a ZoneDetailsDto, which
        /// completes the panel to partition to zone nesting.
        /// </summary>
        [XmlArray(ElementName = "Zones")]
        [XmlArrayItem(ElementName = "ZoneDetails")]
        public List<ZoneDetailsDto> Zones { get; set; }

        public bool ShouldSerializePkData()
        {
            return PkData != null;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

    }

    /// <summary>
    /// Adds only two optional names on top of DataComponentDto, with no partition list.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Partition", IsNullable = false, Namespace = "")]
    public class PartitionDto : DataComponentDto
    {
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

    }
}
