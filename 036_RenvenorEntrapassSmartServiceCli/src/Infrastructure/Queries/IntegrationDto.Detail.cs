/*
 * Maps the IntegrationDetails element: panel description strings, a connection enum, two counts
 * and a nested list of PanelModelDetailDto entries. Only the five strings have ShouldSerialize
 * methods, so null strings are left out when XmlSerializer writes the object, while
 * PanelConnection, both ints and the list have none.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "IntegrationDetails", Namespace = "", IsNullable = false)]
    public class IntegrationDetailsDto : DataComponentDto
    {
        [System.Xml.Serialization.XmlElementAttribute("PanelType")]
        public string PanelType
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable and without a ShouldSerialize method, so PanelConnection is always written,
        /// holding its default when never assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PanelConnection")]
        public EnumSerializer<PanelConnections> PanelConnection
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelModel")]
        public string PanelModel
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelSerialList")]
        public string PanelSerialList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelBaudRate")]
        public string PanelBaudRate
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelDefaultBaudRate")]
        public string PanelDefaultBaudRate
        {
            get;
            set;
        }

        /// <summary>
        /// PanelModelCount and PanelModelItemLength are plain ints and always written, as 0 when
        /// unset; nothing here ties PanelModelCount to the number of entries in PanelModelDetails.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PanelModelCount")]
        public int PanelModelCount
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PanelModelItemLength")]
        public int PanelModelItemLength
        {
            get;
            set;
        }

        /// <summary>
        /// XmlArray and XmlArrayItem nest the list: one PanelModelDetails wrapper element holding
        /// one PanelModelDetail child per entry. A list with two entries gives a wrapper with two
        /// children, and an empty list gives an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArray("PanelModelDetails")]
        [System.Xml.Serialization.XmlArrayItemAttribute("PanelModelDetail")]
        public List<PanelModelDetailDto> PanelModelDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for null only; an empty PanelType is still written as an empty element.
        /// </summary>
        public bool ShouldSerializePanelType()
        {
            return PanelType != null;
        }

        public bool ShouldSerializePanelModel()
        {
            return PanelModel != null;
        }

        public bool ShouldSerializePanelSerialList()
        {
            return PanelSerialList != null;
        }

        public bool ShouldSerializePanelBaudRate()
        {
            return PanelBaudRate != null;
        }

        public bool ShouldSerializePanelDefaultBaudRate()
        {
            return PanelDefaultBaudRate != null;
        }
    }
}
