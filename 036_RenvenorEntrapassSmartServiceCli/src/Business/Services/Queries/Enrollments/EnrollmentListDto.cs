using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments
{
    /// <summary>
    ///    Enrollment object with list contain.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "EnrollmentList", IsNullable = false)]
    public class EnrollmentListDto
    {
        /// <summary>
        ///    The items.
        /// </summary>
        [XmlElement(ElementName = "Enrollment")]
        public EnrollmentDto[] Items { get; set; }
    }
}
