/*
 * Declares the XML shapes for panels, their details, models and users. PanelDetailsDto nests
 * partitions, and each PartitionDetailsDto nests zones, so one PanelDetails element can carry the
 * whole panel, partition and zone tree. PanelDto is the body that UpdatePanelCommandQuery sends,
 * and its nullable fields and ShouldSerialize methods let a caller leave most of them out of the
 * XML. The list types PanelDetailsListDto and PanelUsersDto hold repeated child elements directly
 * under their root.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelDetails", IsNullable = false, Namespace = "")]
    public class PanelDetailsDto : DataComponentDto
    {
        /// <summary>
        /// PkData is text here, while PanelUserDto keeps an int under the same element name.
        /// </summary>
        [XmlElement(ElementName = "PkData")]
        public string PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Flag is a plain int with no ShouldSerialize method, so it is always written, 0 included,
        /// and a missing Flag element reads back as 0.
        /// </summary>
        [XmlElement(ElementName = "Flag")]
        public int Flag { get; set; }

        /// <summary>
        /// Not nullable and has no ShouldSerialize method, so a Type element is written for every
        /// instance, whether set or not.
        /// </summary>
        [XmlElement(ElementName = "Type")]
        public EnumSerializer<PanelTypes> Type { get; set; }

        /// <summary>
        /// XmlArray plus XmlArrayItem give a wrapper: a Partitions element holds PartitionDetails
        /// children, each read as a PartitionDetailsDto, so two such children give a list of two.
        /// Contrast this with the flat Items arrays of the list types.
        /// </summary>
        [XmlArray(ElementName  = "Partitions")]
        [XmlArrayItem(ElementName = "PartitionDetails") ]
        public List<PartitionDetailsDto> Partitions { get; set; }

        [XmlElement(ElementName = "PartitionOperations")]
        public OperationInfosDto PartitionOperations { get; set; }

        public bool ShouldSerializePkData()
        {
            return PkData != null;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelDetailsList", IsNullable = false, Namespace = "")]
    public class PanelDetailsListDto
    {
        /// <summary>
        /// Uses the flat layout: each PanelDetails child of the PanelDetailsList root is one entry,
        /// with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "PanelDetails", IsNullable = false, Namespace = "")]
        public PanelDetailsDto[] Items { get; set; }
    }

    /// <summary>
    /// The panel body for UpdatePanelCommandQuery. Every property except PanelConnection and
    /// PanelComponentCreations has a ShouldSerialize check, so unset values are left out of the
    /// request.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Panel", IsNullable = false, Namespace = "")]
    public class PanelDto : DataComponentDto
    {
        [XmlElement(ElementName = "IntegrationID")]
        public int? IntegrationID { get; set; }

        [XmlElement(ElementName = "GatewayID")]
        public int? GatewayID { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement(ElementName = "Define")]
        public BooleanXmlSerializable? Define { get; set; }

        [XmlElement(ElementName = "ParentId")]
        public int? ParentId { get; set; }

        [XmlElement(ElementName = "Graphic")]
        public int? Graphic { get; set; }

        [XmlElement(ElementName = "VideoView")]
        public int? VideoView { get; set; }

        [XmlElement(ElementName = "PanelModel")]
        public string PanelModel { get; set; }

        [XmlElement(ElementName = "PanelBaudRate")]
        public string PanelBaudRate { get; set; }

        [XmlElement(ElementName = "PanelPortNumber")]
        public string PanelPortNumber { get; set; }

        [XmlElement(ElementName = "TimeZone")]
        public int? TimeZone { get; set; }

        [XmlElement(ElementName = "PanelModelList")]
        public string PanelModelList { get; set; }

        [XmlElement(ElementName = "PanelType")]
        public string PanelType { get; set; }

        [XmlElement(ElementName = "PanelTypeDescription")]
        public string PanelTypeDescription { get; set; }

        /// <summary>
        /// Non-nullable and has no ShouldSerialize method, so a PanelConnection element is written
        /// on every update, even when the caller never set it.
        /// </summary>
        [XmlElement(ElementName = "PanelConnection")]
        public EnumSerializer<PanelConnections> PanelConnection { get; set; }

        /// <summary>
        /// A wrapped list like Partitions: a PanelComponentCreations element holds
        /// PanelComponentCreation children.
        /// </summary>
        [XmlArray(ElementName = "PanelComponentCreations")]
        [XmlArrayItem(ElementName = "PanelComponentCreation")]
        public List<PanelComponentCreationDto> PanelComponentCreations { get; set; }


        public bool ShouldSerializeIntegrationID()
        {
            return IntegrationID.HasValue;
        }

        public bool ShouldSerializeGatewayID()
        {
            return GatewayID.HasValue;
        }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeDefine()
        {
            return Define.HasValue;
        }

        public bool ShouldSerializeParentId()
        {
            return ParentId.HasValue;
        }

        public bool ShouldSerializeGraphic()
        {
            return Graphic.HasValue;
        }

        public bool ShouldSerializeVideoView()
        {
            return VideoView.HasValue;
        }

        public bool ShouldSerializePanelModel()
        {
            return PanelModel != null;
        }

        public bool ShouldSerializePanelBaudRate()
        {
            return PanelBaudRate != null;
        }

        public bool ShouldSerializePanelPortNumber()
        {
            return PanelPortNumber != null;
        }

        public bool ShouldSerializeTimeZone()
        {
            return TimeZone.HasValue;
        }

        public bool ShouldSerializePanelModelList()
        {
            return PanelModelList != null;
        }

        public bool ShouldSerializePanelType()
        {
            return PanelType != null;
        }

        public bool ShouldSerializePanelTypeDescription()
        {
            return PanelTypeDescription != null;
        }

    }

    /// <summary>
    /// Adds only a Description, dropped when null, to the inherited DataComponentDto members.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelModelDetail", IsNullable = false, Namespace = "")]
    public class PanelModelDetailDto : DataComponentDto
    {
        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

    }

    /// <summary>
    /// Unlike the other types here, it does not inherit DataComponentDto. PkData is a non-nullable
    /// int that is always written, as 0 when unset.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelUser", IsNullable = false, Namespace = "")]
    public class PanelUserDto
    {
        [XmlElement(ElementName = "PkData")]
        public int PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelUsers", IsNullable = false, Namespace = "")]
    public class PanelUsersDto

    {
        /// <summary>
        /// A flat list: each PanelUser child of the PanelUsers root becomes one entry of Items.
        /// </summary>
        [XmlElement(ElementName = "PanelUser", IsNullable = false, Namespace = "")]
        public PanelUserDto[] Items { get; set; }
    }
}
