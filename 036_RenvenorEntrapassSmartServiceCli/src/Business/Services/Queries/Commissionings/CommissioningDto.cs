/*
 * Carries one commissioning record in both directions: XmlSerializer maps each property to the
 * element named in its attribute under a Commissioning root. Only ComponentId is typed as int, so
 * a non-numeric ComponentID fails deserialization. Every other value, including PictureCount and
 * LastChanged, stays text for callers to parse.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Commissioning", IsNullable = true)]
    public class CommissioningDto
    {
        /// <summary>
        /// Shared instance with every property at its default (null strings, ComponentId 0). The
        /// properties are settable, so writing to it changes it for every user.
        /// </summary>
        public static readonly CommissioningDto Empty = new CommissioningDto();

        [XmlElement(ElementName = "Command")]
        public string Command
        {
            get;
            set;
        }

        /// <summary>
        /// The add and update queries also put this value into the request URL through Id, so it
        /// has to be set before sending.
        /// </summary>
        [XmlElement(ElementName = "ComponentID")]
        public int ComponentId
        {
            get;
            set;
        }

        [XmlElement(ElementName = "LastChanged")]
        public string LastChanged
        {
            get;
            set;
        }

        [XmlElement(ElementName = "State")]
        public string State
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Result")]
        public string Result
        {
            get;
            set;
        }

        [XmlElement(ElementName = "BitMask")]
        public string BitMask
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Comment")]
        public string Comment
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Information")]
        public string Information
        {
            get;
            set;
        }

        [XmlElement(ElementName = "PictureCount")]
        public string PictureCount
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Description")]
        public string Description
        {
            get;
            set;
        }

        [XmlElement(ElementName = "CommissioningState")]
        public string CommissioningState
        {
            get;
            set;
        }
    }
}
