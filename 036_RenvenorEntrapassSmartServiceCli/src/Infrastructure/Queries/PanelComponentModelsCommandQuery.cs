/*
 * Declares the XML shapes for panel components and their type catalogue. PanelComponentDto holds
 * one component, while PanelComponentSummariesDto and PanelComponentTypesDto collect repeated
 * PanelComponentSummary and PanelComponentType elements. Every optional value is nullable and
 * paired with a ShouldSerialize method, which XmlSerializer finds by name, so a property left null
 * produces no element at all. Enum and yes/no values travel through the EnumSerializer and
 * BooleanXmlSerializable wrappers instead of raw enum or bool.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    /// <summary>
    /// Its properties are written alongside those inherited from DataComponentDto.
    /// UpdatePanelComponentCommandQuery hands an instance to PutXml, so only the properties that
    /// are set appear in that request.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponent", IsNullable = false, Namespace = "")]
    public class PanelComponentDto : DataComponentDto
    {
        [XmlElement(ElementName = "PanelID")]
        public int? PanelID { get; set; }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        /// A nullable wrapper, so the element can be left out; XmlSerializer writes the wrapper,
        /// not the bare enum.
        /// </summary>
        [XmlElement(ElementName = "PanelComponentType")]
        public EnumSerializer<PanelComponentOfTypes>? PanelComponentType { get; set; }

        [XmlElement(ElementName = "SequentialNumber")]
        public int? SequentialNumber { get; set; }

        [XmlElement(ElementName = "Define")]
        public BooleanXmlSerializable? Define { get; set; }

        [XmlElement(ElementName = "ParentId")]
        public int? ParentId { get; set; }

        [XmlElement(ElementName = "Graphic")]
        public int? Graphic { get; set; }

        [XmlElement(ElementName = "VideoView")]
        public int? VideoView { get; set; }

        /// <summary>
        /// The method name must stay ShouldSerialize plus the exact property name, or XmlSerializer
        /// stops consulting it. For example, PanelID set to 7 writes a PanelID element holding 7,
        /// while PanelID left null writes nothing.
        /// </summary>
        public bool ShouldSerializePanelID()
        {
            return PanelID.HasValue;
        }

        public bool ShouldSerializePrimaryName()
        {
            // Only null is tested, so an empty string still writes an empty PrimaryName element.
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializePanelComponentType()
        {
            return PanelComponentType.HasValue;
        }

        public bool ShouldSerializeSequentialNumber()
        {
            return SequentialNumber.HasValue;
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

    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponentSummaries", IsNullable = false, Namespace = "")]
    public class PanelComponentSummariesDto
    {
        /// <summary>
        /// XmlElement on an array, with no XmlArray, puts the entries straight under the root with
        /// no wrapper element, so a root holding three PanelComponentSummary children fills Items
        /// with three entries.
        /// </summary>
        [XmlElement(ElementName = "PanelComponentSummary", IsNullable = false, Namespace = "")]
        public PanelComponentSummaryDto[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponentSummary", IsNullable = false, Namespace = "")]
    public class PanelComponentSummaryDto
    {
        [XmlElement(ElementName = "PanelComponentOfType")]
        public EnumSerializer<PanelComponentOfTypes>? PanelComponentOfType { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "HasPredefined")]
        public BooleanXmlSerializable? HasPredefined { get; set; }

        [XmlElement(ElementName = "Maximum")]
        public int? Maximum { get; set; }

        public bool ShouldSerializePanelComponentOfType()
        {
            return PanelComponentOfType.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializeHasPredefined()
        {
            return HasPredefined.HasValue;
        }

        public bool ShouldSerializeMaximum()
        {
            return Maximum.HasValue;
        }

    }

    /// <summary>
    /// Reports one component type with three nullable capability flags. Each flag left null is
    /// dropped on serialization rather than written as false.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponentType", IsNullable = false, Namespace = "")]
    public class PanelComponentTypeDto
    {
        [XmlElement(ElementName = "PanelComponentOfType")]
        public EnumSerializer<PanelComponentOfTypes>? PanelComponentOfType { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "HasOperation")]
        public BooleanXmlSerializable? HasOperation { get; set; }

        [XmlElement(ElementName = "HasState")]
        public BooleanXmlSerializable? HasState { get; set; }

        [XmlElement(ElementName = "HasGraphicVideo")]
        public BooleanXmlSerializable? HasGraphicVideo { get; set; }

        public bool ShouldSerializePanelComponentOfType()
        {
            return PanelComponentOfType.HasValue;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializeHasOperation()
        {
            return HasOperation.HasValue;
        }

        public bool ShouldSerializeHasState()
        {
            return HasState.HasValue;
        }

        public bool ShouldSerializeHasGraphicVideo()
        {
            return HasGraphicVideo.HasValue;
        }

    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "PanelComponentTypes", IsNullable = false, Namespace = "")]
    public class PanelComponentTypesDto

    {
        /// <summary>
        /// Uses the same flat layout as PanelComponentSummariesDto.Items: each PanelComponentType
        /// child of the root becomes one entry.
        /// </summary>
        [XmlElement(ElementName = "PanelComponentType", IsNullable = false, Namespace = "")]
        public PanelComponentTypeDto[] Items { get; set; }
    }
}
