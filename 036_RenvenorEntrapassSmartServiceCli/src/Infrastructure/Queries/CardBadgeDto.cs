/*
 * XML mapping for a card badge's size and orientation, picture metadata and front and back images.
 * Unlike the other DTOs here, it does not derive from DataComponentDto.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(ElementName = "CardBadge", IsNullable = false, Namespace = "")]
    public class CardBadgeDto
    {
        /// <summary>
        /// Int sizes have no ShouldSerialize method, so XmlSerializer always writes them, as 0 when
        /// unset.
        /// </summary>
        [XmlElement(ElementName = "BadgeWidth")]
        public int BadgeWidth { get; set; }

        [XmlElement(ElementName = "BadgeHeight")]
        public int BadgeHeight { get; set; }

        [XmlElement(ElementName = "BadgeImageRatio")]
        public string BadgeImageRatio { get; set; }

        [XmlElement(ElementName = "BadgeFrontOrientation")]
        public string BadgeFrontOrientation { get; set; }

        [XmlElement(ElementName = "BadgeFrontSize")]
        public int BadgeFrontSize { get; set; }

        [XmlElement(ElementName = "BadgeBackOrientation")]
        public string BadgeBackOrientation { get; set; }

        [XmlElement(ElementName = "BadgeBackSize")]
        public int BadgeBackSize { get; set; }

        [XmlElement(ElementName = "PictureType")]
        public string PictureType { get; set; }

        [XmlElement(ElementName = "PictureLength")]
        public int PictureLength { get; set; }

        [XmlElement(ElementName = "PictureVersion")]
        public string PictureVersion { get; set; }


        /// <summary>
        /// XmlSerializer writes byte arrays as base64 text. A null buffer produces no element.
        /// </summary>
        [XmlElement(ElementName = "BadgeFrontImageBuffer")]
        public byte[] BadgeFrontImageBuffer { get; set; }

        [XmlElement(ElementName = "BadgeBackImageBuffer")]
        public byte[] BadgeBackImageBuffer { get; set; }


        /// <summary>
        /// XmlSerializer picks up each ShouldSerialize method by its name and leaves out the
        /// matching string element when it is null. Unset text fields are omitted instead of
        /// written.
        /// </summary>
        public bool ShouldSerializeBadgeImageRatio()
        {
            return BadgeImageRatio != null;
        }

        public bool ShouldSerializeBadgeFrontOrientation()
        {
            return BadgeFrontOrientation != null;
        }

        public bool ShouldSerializeBadgeBackOrientation()
        {
            return BadgeBackOrientation != null;
        }

        /// <summary>
        /// Only the five string properties get such a check. PictureLength and the image buffers
        /// rely on XmlSerializer defaults.
        /// </summary>
        public bool ShouldSerializePictureType()
        {
            return this.PictureType != null;
        }

        public bool ShouldSerializePictureVersion()
        {
            return PictureVersion != null;
        }
    }

}
