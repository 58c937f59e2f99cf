/*
 * Delta of security groups under an ActiveDirectoryDelta root. The user and operator lists are
 * each wrapped in their own element, so a single user group A is written as UserList containing a
 * SecurityGroup element with the text A.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ActiveDirectoryDelta", IsNullable = false, Namespace = "")]
    public class UpdatedSecurityGroupDto
    {

        /// <summary>
        /// The element is named ActiveDirectory, not ActiveDirectoryID, and the server matches on
        /// that name.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ActiveDirectory")]
        public string ActiveDirectoryID { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Updated")]
        public int Updated { get; set; }

        [XmlArray(ElementName = "UserList")]
        [XmlArrayItem(ElementName = "SecurityGroup")]
        public List<string> UserSecurityGroups { get; set; }

        [XmlArray(ElementName = "OperatorList")]
        [XmlArrayItem(ElementName = "SecurityGroup")]
        public List<string> OperatorSecurityGroups { get; set; }

    }
}
