/*
 * XML shape extending DataComponentDto with two optional scalars and a nested list of
 * BasicComponentInfo entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "EntraPassGoPassInfo", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EntraPassGoPassInfoDto : DataComponentDto
	{
        [XmlElement(ElementName = "EnabledPanicButton")]
        public BooleanXmlSerializable? EnabledPanicButton { get; set; }
        /// <summary>
        /// The nullable types let null mean "not set", so this check and the one for ReferenceCount
        /// omit the element instead of writing a default value.
        /// </summary>
        public bool ShouldSerializeEnabledPanicButton() => EnabledPanicButton != null;

        [XmlElement(ElementName = "ReferenceCount")]
        public Int32? ReferenceCount { get; set; }
        public bool ShouldSerializeReferenceCount() => ReferenceCount != null;

        /// <summary>
        /// Entries are written inside a BasicComponentInfos wrapper element, one BasicComponentInfo
        /// child per list item.
        /// </summary>
        [XmlArray(ElementName = "BasicComponentInfos")]
        [XmlArrayItem(ElementName = "BasicComponentInfo")]
        public List<BasicComponentInfoDto> BasicComponentInfos { get; set; }
        
	}
}
