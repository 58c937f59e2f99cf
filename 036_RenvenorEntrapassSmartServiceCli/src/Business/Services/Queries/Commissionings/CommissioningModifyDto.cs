/*
 * Extends the commissioning record with CommentAppend and InformationAppend for updates. It is
 * serialized under the same Commissioning root, so the base elements and the two extra ones travel
 * together.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Commissioning", IsNullable = true)]
    public class CommissioningModifyDto : CommissioningDto
    {
        /// <summary>
        /// The new modifier hides the base Empty, so CommissioningModifyDto.Empty gives an instance
        /// of this type rather than the base instance.
        /// </summary>
        public new static readonly CommissioningModifyDto Empty = new CommissioningModifyDto();

        [XmlElement(ElementName = "CommentAppend")]
        public string CommentAppend
        {
            get;
            set;
        }

        [XmlElement(ElementName = "InformationAppend")]
        public string InformationAppend
        {
            get;
            set;
        }
    }
}
