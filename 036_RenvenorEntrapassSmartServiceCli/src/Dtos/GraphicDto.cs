/*
 * Maps a Graphic XML element, built on DataComponentDto, holding layout, colour, display flags,
 * picture version strings and a nested list of placed objects. Only GraphicID is a plain value
 * type and is always written. Every other scalar is either Nullable or a string and has a matching
 * ShouldSerialize method. XmlSerializer calls these methods by naming convention, so unset values
 * leave their elements out when writing. On reading, a missing element leaves the property null
 * instead of a default such as 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;


namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Graphic", IsNullable = false, Namespace = "")]
    public class GraphicDto : DataComponentDto
    {
        /// <summary>
        /// GraphicID is a non-nullable int with no ShouldSerialize method, so it is always emitted,
        /// and it reads as 0 when the element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "GraphicID")]
        public int GraphicID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        /// Left, Top, Height and Width are nullable so that "not given" stays distinct from a real
        /// 0 coordinate or size. Each is dropped from output while it has no value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Left")]
        public System.Nullable<int> Left { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Top")]
        public System.Nullable<int> Top { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Height")]
        public System.Nullable<int> Height { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Width")]
        public System.Nullable<int> Width { get; set; }

        /// <summary>
        /// The flags use Nullable of BooleanXmlSerializable rather than bool, so each flag can be
        /// absent as well as set. For example, a null StretchRatio makes
        /// ShouldSerializeStretchRatio return false, and no StretchRatio element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "StretchRatio")]
        public System.Nullable<BooleanXmlSerializable> StretchRatio { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "FitRatio")]
        public System.Nullable<BooleanXmlSerializable> FitRatio { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "UseFrame")]
        public System.Nullable<BooleanXmlSerializable> UseFrame { get; set; }

        /// <summary>
        /// FrameColor, ZoomFactor and BackgroundColor are nullable ints, and each is written only
        /// when a value is present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "FrameColor")]
        public System.Nullable<int> FrameColor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ZoomFactor")]
        public System.Nullable<int> ZoomFactor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "BackgroundColor")]
        public System.Nullable<int> BackgroundColor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "BackgroundPictureDefined")]
        public System.Nullable<BooleanXmlSerializable> BackgroundPictureDefined { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DrawIconsTransparently")]
        public System.Nullable<BooleanXmlSerializable> DrawIconsTransparently { get; set; }

        /// <summary>
        /// FkLiveView follows the same nullable rule as the other optional integers. It is omitted
        /// while null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "FkLiveView")]
        public System.Nullable<int> FkLiveView { get; set; }

        /// <summary>
        /// The two version fields are strings, so their guards test for null rather than HasValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "PictureVersion")]
        public string PictureVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LivePictureVersion")]
        public string LivePictureVersion { get; set; }

        /// <summary>
        /// XmlArray with XmlArrayItem produces one GraphicObjects wrapper element holding repeated
        /// GraphicObject children. This differs from the flat arrays in the collection DTOs. No
        /// ShouldSerialize method is defined for this list.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(ElementName = "GraphicObjects")]
        [System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "GraphicObject")]
        public List<GraphicObjectDto> GraphicObjects { get; set; }

        /// <summary>
        /// Every ShouldSerialize method here pairs with the property of the same name. If a
        /// property is renamed, its method must be renamed too, or XmlSerializer stops finding it
        /// and writes the element unconditionally.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        /// <summary>
        /// For nullable value types the guard is HasValue. For example, Left = 0 is still written,
        /// because only null suppresses the element.
        /// </summary>
        public bool ShouldSerializeLeft()
        {
            return Left.HasValue;
        }

        public bool ShouldSerializeTop()
        {
            return Top.HasValue;
        }

        public bool ShouldSerializeHeight()
        {
            return Height.HasValue;
        }

        public bool ShouldSerializeWidth()
        {
            return Width.HasValue;
        }

        public bool ShouldSerializeStretchRatio()
        {
            return StretchRatio.HasValue;
        }

        public bool ShouldSerializeFitRatio()
        {
            return FitRatio.HasValue;
        }

        public bool ShouldSerializeUseFrame()
        {
            return UseFrame.HasValue;
        }

        public bool ShouldSerializeFrameColor()
        {
            return FrameColor.HasValue;
        }

        public bool ShouldSerializeZoomFactor()
        {
            return ZoomFactor.HasValue;
        }

        public bool ShouldSerializeBackgroundColor()
        {
            return BackgroundColor.HasValue;
        }

        public bool ShouldSerializeBackgroundPictureDefined()
        {
            return BackgroundPictureDefined.HasValue;
        }

        public bool ShouldSerializeDrawIconsTransparently()
        {
            return DrawIconsTransparently.HasValue;
        }

        public bool ShouldSerializeFkLiveView()
        {
            return FkLiveView.HasValue;
        }

        public bool ShouldSerializePictureVersion()
        {
            return PictureVersion != null;
        }

        public bool ShouldSerializeLivePictureVersion()
        {
            return LivePictureVersion != null;
        }
    }
}
