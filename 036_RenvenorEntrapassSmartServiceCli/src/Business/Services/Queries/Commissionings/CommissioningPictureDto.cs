/*
 * Holds one picture reply read from a CommandResult root element. Every field, including
 * PictureLength and ResultCode, is kept as a string, so the caller must parse any number.
 * IsNullable is false here, unlike on the commissioning records.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CommandResult", IsNullable = false)]
    public class CommissioningPictureDto
    {
        /// <summary>
        /// Shared default instance with all fields null.
        /// </summary>
        public static readonly CommissioningPictureDto Empty = new CommissioningPictureDto();

        [XmlElement(ElementName = "PictureType")]
        public string PictureType
        {
            get;
            set;
        }

        [XmlElement(ElementName = "PictureVersion")]
        public string PictureVersion
        {
            get;
            set;
        }

        [XmlElement(ElementName = "PictureLength")]
        public string PictureLength
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ImageBuffer")]
        public string ImageBuffer
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ResultCode")]
        public string ResultCode
        {
            get;
            set;
        }
    }
}
