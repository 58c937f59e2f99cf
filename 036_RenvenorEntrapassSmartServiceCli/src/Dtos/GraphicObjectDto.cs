/*
 * Maps one GraphicObject element, built on DataComponentDto, which describes an item placed on a
 * graphic. It holds the linked component, position, size, double-click settings and orientation.
 * Every property is a string or a Nullable int with its own ShouldSerialize guard. As a result,
 * XmlSerializer writes only the values that are set, and absent elements read back as null. The
 * same type serves as the item type of GraphicDto.GraphicObjects.
 */
using System;
using System.Net.Http;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;


namespace Renvenor.Entrapass.SmartService.Client.Dtos
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "GraphicObject", IsNullable = false, Namespace = "")]
    public class GraphicObjectDto : DataComponentDto
    {
        /// <summary>
        /// ComponentID is nullable, unlike GraphicDto's GraphicID, so an object without a linked
        /// component keeps null rather than 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ComponentID")]
        public System.Nullable<int> ComponentID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ComponentDescription")]
        public string ComponentDescription { get; set; }

        /// <summary>
        /// Object and SubObject are plain strings, and each is emitted only when not null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Object")]
        public string Object { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SubObject")]
        public string SubObject { get; set; }

        /// <summary>
        /// Position and size are nullable ints. XPosition = 0 is still written, and only a null
        /// value suppresses the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "XPosition")]
        public System.Nullable<int> XPosition { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "YPosition")]
        public System.Nullable<int> YPosition { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "XSize")]
        public System.Nullable<int> XSize { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "YSize")]
        public System.Nullable<int> YSize { get; set; }

        /// <summary>
        /// DoubleClick is a nullable number, and DoubleClickDescription is its separate optional
        /// text. Each one is guarded on its own, so either can appear without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DoubleClick")]
        public System.Nullable<int> DoubleClick { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DoubleClickDescription")]
        public string DoubleClickDescription { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Orientation")]
        public System.Nullable<int> Orientation { get; set; }

        /// <summary>
        /// XmlSerializer finds each of these methods by the ShouldSerialize-plus-property-name
        /// convention. Renaming a property without renaming its method makes that element be
        /// written every time.
        /// </summary>
        public bool ShouldSerializeComponentID()
        {
            return ComponentID.HasValue;
        }

        public bool ShouldSerializeComponentDescription()
        {
            return ComponentDescription != null;
        }

        public bool ShouldSerializeObject()
        {
            return Object != null;
        }

        public bool ShouldSerializeSubObject()
        {
            return SubObject != null;
        }

        public bool ShouldSerializeXPosition()
        {
            return XPosition.HasValue;
        }

        public bool ShouldSerializeYPosition()
        {
            return YPosition.HasValue;
        }

        public bool ShouldSerializeXSize()
        {
            return XSize.HasValue;
        }

        public bool ShouldSerializeYSize()
        {
            return YSize.HasValue;
        }

        public bool ShouldSerializeDoubleClick()
        {
            return DoubleClick.HasValue;
        }

        public bool ShouldSerializeDoubleClickDescription()
        {
            return DoubleClickDescription != null;
        }

        public bool ShouldSerializeOrientation()
        {
            return Orientation.HasValue;
        }
    }
}
