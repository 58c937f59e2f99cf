/*
 * Response root read by GetEnrollmentListCommandQuery; each Enrollment element directly under the
 * root becomes one entry of Items, in document order.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "EnrollmentList", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EnrollmentListDto
	{
        [XmlElement(ElementName = "Enrollment", IsNullable = false, Namespace = "")]
        public EnrollmentDto[] Items { get; set; }

	}
}
