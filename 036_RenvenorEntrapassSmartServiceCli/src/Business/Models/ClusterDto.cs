/*
 * Maps a single Cluster XML element, used both as the body that the add and update cluster queries
 * send and as the result the get-by-id query reads. Each optional scalar property has a matching
 * ShouldSerialize method, which XmlSerializer calls by naming convention before writing that
 * property. Because each method returns false when its value is null, an unset field is left out
 * of the XML entirely, so a request carries only the fields the caller assigned. A new property
 * therefore needs its own ShouldSerialize method with the exact property name, or it is written
 * under the serializer's default rules.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Cluster", IsNullable = false, Namespace = "")]
    public class ClusterDto : DataComponentDto
    {
        [XmlElement("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Graphic, VideoView and SiteCount are nullable ints so that 'not set' differs from 0; a
        /// value of 0 is still written, only null is left out.
        /// </summary>
        [XmlElement("Graphic")]
        public int? Graphic { get; set; }

        /// <summary>
        /// Info1 through Info20 are twenty text slots written as elements of the same names; each
        /// is sent only when not null, so an empty string is still written as an empty element
        /// while null leaves the element out.
        /// </summary>
        [XmlElement("Info1")]
        public string Info1 { get; set; }
        [XmlElement("Info2")]
        public string Info2 { get; set; }
        [XmlElement("Info3")]
        public string Info3 { get; set; }
        [XmlElement("Info4")]
        public string Info4 { get; set; }
        [XmlElement("Info5")]
        public string Info5 { get; set; }
        [XmlElement("Info6")]
        public string Info6 { get; set; }
        [XmlElement("Info7")]
        public string Info7 { get; set; }
        [XmlElement("Info8")]
        public string Info8 { get; set; }
        [XmlElement("Info9")]
        public string Info9 { get; set; }
        [XmlElement("Info10")]
        public string Info10 { get; set; }
        [XmlElement("Info11")]
        public string Info11 { get; set; }
        [XmlElement("Info12")]
        public string Info12 { get; set; }
        [XmlElement("Info13")]
        public string Info13 { get; set; }
        [XmlElement("Info14")]
        public string Info14 { get; set; }
        [XmlElement("Info15")]
        public string Info15 { get; set; }
        [XmlElement("Info16")]
        public string Info16 { get; set; }
        [XmlElement("Info17")]
        public string Info17 { get; set; }
        [XmlElement("Info18")]
        public string Info18 { get; set; }
        [XmlElement("Info19")]
        public string Info19 { get; set; }
        [XmlElement("Info20")]
        public string Info20 { get; set; }

        [XmlElement("PrimaryName")]
        public string PrimaryName { get; set; }

        [XmlElement("SecondaryName")]
        public string SecondaryName { get; set; }

        [XmlElement("VideoView")]
        public int? VideoView { get; set; }

        [XmlElement("SIACode")]
        public string SIACode { get; set; }

        [XmlElement("SiteCount")]
        public int? SiteCount { get; set; }

        /// <summary>
        /// XmlArray with XmlArrayItem wraps the list: a SiteInfos element holding one SiteInfo
        /// child per entry. Unlike the scalar fields, it has no ShouldSerialize method.
        /// </summary>
        [XmlArray("SiteInfos"), XmlArrayItem("SiteInfo")]
        public List<SiteInfoDto> SiteInfos { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name alone; returning false keeps the Comment
        /// element out of the output.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        /// <summary>
        /// For the nullable ints the test is HasValue, so Graphic = 0 is written as 0 while an
        /// unset Graphic writes nothing.
        /// </summary>
        public bool ShouldSerializeGraphic()
        {
            return Graphic.HasValue;
        }

        /// <summary>
        /// Info1 to Info20 each use the same null test; renaming a property means renaming its
        /// method too, since the pairing is by name only.
        /// </summary>
        public bool ShouldSerializeInfo1()
        {
            return Info1 != null;
        }

        public bool ShouldSerializeInfo2()
        {
            return Info2 != null;
        }

        public bool ShouldSerializeInfo3()
        {
            return Info3 != null;
        }

        public bool ShouldSerializeInfo4()
        {
            return Info4 != null;
        }

        public bool ShouldSerializeInfo5()
        {
            return Info5 != null;
        }

        public bool ShouldSerializeInfo6()
        {
            return Info6 != null;
        }

        public bool ShouldSerializeInfo7()
        {
            return Info7 != null;
        }

        public bool ShouldSerializeInfo8()
        {
            return Info8 != null;
        }

        public bool ShouldSerializeInfo9()
        {
            return Info9 != null;
        }

        public bool ShouldSerializeInfo10()
        {
            return Info10 != null;
        }

        public bool ShouldSerializeInfo11()
        {
            return Info11 != null;
        }

        public bool ShouldSerializeInfo12()
        {
            return Info12 != null;
        }

        public bool ShouldSerializeInfo13()
        {
            return Info13 != null;
        }

        public bool ShouldSerializeInfo14()
        {
            return Info14 != null;
        }

        public bool ShouldSerializeInfo15()
        {
            return Info15 != null;
        }

        public bool ShouldSerializeInfo16()
        {
            return Info16 != null;
        }

        public bool ShouldSerializeInfo17()
        {
            return Info17 != null;
        }

        public bool ShouldSerializeInfo18()
        {
            return Info18 != null;
        }

        public bool ShouldSerializeInfo19()
        {
            return Info19 != null;
        }

        public bool ShouldSerializeInfo20()
        {
            return Info20 != null;
        }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeVideoView()
        {
            return VideoView.HasValue;
        }

        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }

        /// <summary>
        /// SiteCount is checked on its own; nothing here keeps it equal to the number of entries in
        /// SiteInfos.
        /// </summary>
        public bool ShouldSerializeSiteCount()
        {
            return SiteCount.HasValue;
        }
    }
}
