/*
 * Names one door for deletion with a single nullable DoorID under a LicenseDoortoDelete root, and
 * adds nothing else to DataComponentDto.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "LicenseDoortoDelete", IsNullable = false, Namespace = "")]
    public class LicenseDoortoDeleteDto : DataComponentDto
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DoorID")]
        public System.Nullable<int> DoorID
        {
            get;
            set;
        }

        /// <summary>
        /// With DoorID unset the element is omitted, leaving a root with only the base class
        /// content.
        /// </summary>
        public bool ShouldSerializeDoorID()
        {
            return DoorID.HasValue;
        }
    }
}
