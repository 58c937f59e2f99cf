/*
 * XML shape of one enrollment record, extending DataComponentDto. GetEnrollmentItemCommandQuery
 * returns it singly, and it appears as the items of EnrollmentListDto. Every scalar, including
 * dates, flags, addresses and ports, is a string, so deserialization does no type conversion. Each
 * string has a ShouldSerialize method that leaves it out when null. StatusItems is written as a
 * wrapper element with one child per entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlRoot(ElementName = "Enrollment", IsNullable = false, Namespace = "")]
	[XmlType(AnonymousType = true)]
	public class EnrollmentDto : DataComponentDto
	{
        [XmlElement(ElementName = "MACAddress")]
        public String MACAddress { get; set; }
        /// <summary>
        /// Like every ShouldSerialize method here, this returns true for an empty string, so only
        /// null removes the element; "" is written as an empty MACAddress element.
        /// </summary>
        public bool ShouldSerializeMACAddress() => MACAddress != null;

        /// <summary>
        /// RequestDateTime stays a string, so a malformed value still deserializes, and any caller
        /// comparing or sorting dates has to parse it first.
        /// </summary>
        [XmlElement(ElementName = "RequestDateTime")]
        public String RequestDateTime { get; set; }
        public bool ShouldSerializeRequestDateTime() => RequestDateTime != null;

        [XmlElement(ElementName = "RequestReceivedFromIPAddress")]
        public String RequestReceivedFromIPAddress { get; set; }
        public bool ShouldSerializeRequestReceivedFromIPAddress() => RequestReceivedFromIPAddress != null;

        [XmlElement(ElementName = "PassedThroughMaster")]
        public String PassedThroughMaster { get; set; }
        public bool ShouldSerializePassedThroughMaster() => PassedThroughMaster != null;

        [XmlElement(ElementName = "PkMasterConnection")]
        public String PkMasterConnection { get; set; }
        public bool ShouldSerializePkMasterConnection() => PkMasterConnection != null;

        [XmlElement(ElementName = "MasterConnectionName")]
        public String MasterConnectionName { get; set; }
        public bool ShouldSerializeMasterConnectionName() => MasterConnectionName != null;

        [XmlElement(ElementName = "KtType")]
        public String KtType { get; set; }
        public bool ShouldSerializeKtType() => KtType != null;

        [XmlElement(ElementName = "SerialNumber")]
        public String SerialNumber { get; set; }
        public bool ShouldSerializeSerialNumber() => SerialNumber != null;

        [XmlElement(ElementName = "ConnectionType")]
        public String ConnectionType { get; set; }
        public bool ShouldSerializeConnectionType() => ConnectionType != null;

        /// <summary>
        /// DhcpEnabled, IpPort and the address fields are strings rather than bool or int, so text
        /// that is not a valid flag or number deserializes without error.
        /// </summary>
        [XmlElement(ElementName = "DhcpEnabled")]
        public String DhcpEnabled { get; set; }
        public bool ShouldSerializeDhcpEnabled() => DhcpEnabled != null;

        [XmlElement(ElementName = "IPAddress")]
        public String IPAddress { get; set; }
        public bool ShouldSerializeIPAddress() => IPAddress != null;

        [XmlElement(ElementName = "SubnetMask")]
        public String SubnetMask { get; set; }
        public bool ShouldSerializeSubnetMask() => SubnetMask != null;

        [XmlElement(ElementName = "IpPort")]
        public String IpPort { get; set; }
        public bool ShouldSerializeIpPort() => IpPort != null;

        [XmlElement(ElementName = "GatewayIP")]
        public String GatewayIP { get; set; }
        public bool ShouldSerializeGatewayIP() => GatewayIP != null;

        [XmlElement(ElementName = "IPProtocol")]
        public String IPProtocol { get; set; }
        public bool ShouldSerializeIPProtocol() => IPProtocol != null;

        [XmlElement(ElementName = "EnrollType")]
        public String EnrollType { get; set; }
        public bool ShouldSerializeEnrollType() => EnrollType != null;

        [XmlElement(ElementName = "RecommendedGSI")]
        public String RecommendedGSI { get; set; }
        public bool ShouldSerializeRecommendedGSI() => RecommendedGSI != null;

        /// <summary>
        /// XmlArray with XmlArrayItem nests entries as StatusItems/StatusItem, unlike the flat
        /// Items arrays in the list DTOs; this property has no ShouldSerialize method.
        /// </summary>
        [XmlArray(ElementName = "StatusItems")]
        [XmlArrayItem(ElementName = "StatusItem")]
        public List<StatusItemDto> StatusItems { get; set; }
        
	}
}
