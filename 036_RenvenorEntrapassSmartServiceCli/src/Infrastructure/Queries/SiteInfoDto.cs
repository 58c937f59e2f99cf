/*
 * Holds one SiteInfo XML record: an integer PkData plus an optional description on top of the
 * members of DataComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SiteInfo", IsNullable = false, Namespace = "")]
    public class SiteInfoDto : DataComponentDto
    {
        [XmlElement(ElementName = "PkData")]
        public int PkData { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name and writes Description only when it is
        /// non-null.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }
    }
}
