using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments
{
    /// <summary>
    ///    Data for enrollment object.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Enrollment", IsNullable = false)]
    public class EnrollmentDto
    {
        /// <summary>
        ///    The mac address.
        /// </summary>
        [XmlElement(ElementName = "MACAddress")]
        public string MacAddress { get; set; }

        /// <summary>
        ///    The request date time.
        /// </summary>
        [XmlElement(ElementName = "RequestDateTime")]
        public string RequestDateTime { get; set; }

        /// <summary>
        ///    The request received from ip address.
        /// </summary>
        [XmlElement(ElementName = "RequestReceivedFromIPAddress")]
        public string RequestReceivedFromIpAddress { get; set; }

        /// <summary>
        ///    The passed through master.
        /// </summary>
        [XmlElement(ElementName = "PassedThroughMaster")]
        public int PassedThroughMaster { get; set; }

        /// <summary>
        ///    The pk master connection.
        /// </summary>
        [XmlElement(ElementName = "PkMasterConnection")]
        public string PkMasterConnection { get; set; }

        /// <summary>
        ///    The kt type.
        /// </summary>
        [XmlElement(ElementName = "KtType")]
        public string KtType { get; set; }

        /// <summary>
        ///    The serial number.
        /// </summary>
        [XmlElement(ElementName = "SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        ///    The connection type.
        /// </summary>
        [XmlElement(ElementName = "ConnectionType")]
        public string ConnectionType { get; set; }

        /// <summary>
        ///    The Dynamic Host Configuration Protocol enabled.
        /// </summary>
        [XmlElement(ElementName = "DhcpEnabled")]
        public string DhcpEnabled { get; set; }

        /// <summary>
        ///    The ip address.
        /// </summary>
        [XmlElement(ElementName = "IPAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        ///    The subnet mask.
        /// </summary>
        [XmlElement(ElementName = "SubnetMask")]
        public string SubnetMask { get; set; }

        /// <summary>
        ///    The ip port.
        /// </summary>
        [XmlElement(ElementName = "IpPort")]
        public string IpPort { get; set; }

        /// <summary>
        ///    The session.
        /// </summary>
        [XmlElement(ElementName = "Session")]
        public string Session { get; set; }

        /// <summary>
        ///    The id.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public string Id { get; set; }

        /// <summary>
        ///    The state.
        /// </summary>
        [XmlElement(ElementName = "State")]
        public string State { get; set; }

        /// <summary>
        ///    The recommended GSI.
        /// </summary>
        [XmlElement(ElementName = "RecommendedGSI")]
        public string RecommendedGsi { get; set; }

        /// <summary>
        ///    The gateway ip.
        /// </summary>
        [XmlElement(ElementName = "GatewayIP")]
        public string GatewayIp { get; set; }

        /// <summary>
        ///    The enrollment type.
        /// </summary>
        [XmlElement(ElementName = "EnrollType")]
        public string EnrollmentType { get; set; }

        /// <summary>
        ///    The ip protocol.
        /// </summary>
        [XmlElement(ElementName = "IPProtocol")]
        public string IpProtocol { get; set; }

        /// <summary>
        ///    The master connection name.
        /// </summary>
        [XmlElement(ElementName = "MasterConnectionName")]
        public string MasterConnectionName { get; set; }

        /// <summary>
        ///    The status items.
        /// </summary>
        [XmlArray(ElementName = "StatusItems")]
        [XmlArrayItem(ElementName = "StatusItem")]
        public StatusItemDto[] StatusItems { get; set; }

        /// <summary>
        ///    Empty instance.
        /// </summary>
        public static readonly EnrollmentDto Empty = new EnrollmentDto();
    }
}
