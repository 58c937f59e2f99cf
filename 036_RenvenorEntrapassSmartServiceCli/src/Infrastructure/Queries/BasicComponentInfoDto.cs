/*
 * XML shape of one BasicComponentInfo element, extending DataComponentDto, with an optional
 * numeric PkData and optional text Reference, ObjectID, ObjectType and Description; every field is
 * written only when it is set.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "BasicComponentInfo", Namespace = "", IsNullable = false)]
    public class BasicComponentInfoDto : DataComponentDto
    {
        /// <summary>
        /// Nullable so that a missing PkData element can be told apart from a real value of 0.
        /// </summary>
        [XmlElement(ElementName = "PkData")]
        public int? PkData
        {
            get; set;
        }
        /// <summary>
        /// XmlSerializer honours this method: when PkData is null the element is left out rather
        /// than written empty.
        /// </summary>
        public bool ShouldSerializePkData()
        {
            return this.PkData != null;
        }

        [XmlElement(ElementName = "Reference")]
        public string Reference
        {
            get; set;
        }
        /// <summary>
        /// A null Reference is not written.
        /// </summary>
        public bool ShouldSerializeReference()
        {
            return this.Reference != null;
        }

        [XmlElement(ElementName = "ObjectID")]
        public string ObjectID
        {
            get; set;
        }
        /// <summary>
        /// A null ObjectID is not written.
        /// </summary>
        public bool ShouldSerializeObjectID()
        {
            return this.ObjectID != null;
        }

        [XmlElement(ElementName = "ObjectType")]
        public string ObjectType
        {
            get; set;
        }
        /// <summary>
        /// A null ObjectType is not written.
        /// </summary>
        public bool ShouldSerializeObjectType()
        {
            return this.ObjectType != null;
        }

        [XmlElement(ElementName = "Description")]
        public string Description
        {
            get; set;
        }
        /// <summary>
        /// A null Description is not written.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return this.Description != null;
        }
    }
}
