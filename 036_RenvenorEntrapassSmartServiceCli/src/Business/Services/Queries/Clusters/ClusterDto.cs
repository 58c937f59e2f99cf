using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Clusters
{
    /// <summary>
    /// Dto definition for the cluster
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Cluster", IsNullable = false)]
    public class ClusterDto
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClusterDto()
        {
            // The constructor starts all twenty Info fields as empty strings rather than null, so
            // a new or partly filled cluster sent in an update still carries every Info element.
            // XmlSerializer writes no element for a null string, so leaving these null would drop
            // the field from the request body.
            Info1 = string.Empty;
            // Info2 through Info20 follow the same rule as Info1, and any InfoN property added
            // later should be initialised here as well.
            Info2 = string.Empty;
            Info3 = string.Empty;
            Info4 = string.Empty;
            Info5 = string.Empty;
            Info6 = string.Empty;
            Info7 = string.Empty;
            Info8 = string.Empty;
            Info9 = string.Empty;
            Info10 = string.Empty;
            Info11 = string.Empty;
            Info12 = string.Empty;
            Info13 = string.Empty;
            Info14 = string.Empty;
            Info15 = string.Empty;
            Info16 = string.Empty;
            Info17 = string.Empty;
            Info18 = string.Empty;
            Info19 = string.Empty;
            // State, PrimaryName and SecondaryName are not initialised, so they stay null on a new
            // instance and are left out of the serialized XML until a value is set. Id defaults to
            // zero, which is also the id an update request would target.
            Info20 = string.Empty;
        }
        /// <summary>
        /// Id property
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int Id { get; set; }
        /// <summary>
        /// State property
        /// </summary>
        [XmlElement(ElementName = "State")]
        public string State { get; set; }
        /// <summary>
        /// PrimaryName property
        /// </summary>
        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }
        /// <summary>
        /// SecondaryName property
        /// </summary>
        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        /// <summary>
        /// Info1 property
        /// </summary>
        [XmlElement(ElementName = "Info1")]
        public string Info1 { get; set; }
        /// <summary>
        /// Info2 property
        /// </summary>
        [XmlElement(ElementName = "Info2")]
        public string Info2 { get; set; }
        /// <summary>
        /// Info3 property
        /// </summary>
        [XmlElement(ElementName = "Info3")]
        public string Info3 { get; set; }
        /// <summary>
        /// Info4 property
        /// </summary>
        [XmlElement(ElementName = "Info4")]
        public string Info4 { get; set; }
        /// <summary>
        /// Info5 property
        /// </summary>
        [XmlElement(ElementName = "Info5")]
        public string Info5 { get; set; }
        /// <summary>
        /// Info6 property
        /// </summary>
        [XmlElement(ElementName = "Info6")]
        public string Info6 { get; set; }
        /// <summary>
        /// Info7 property
        /// </summary>
        [XmlElement(ElementName = "Info7")]
        public string Info7 { get; set; }
        /// <summary>
        /// Info8 property
        /// </summary>
        [XmlElement(ElementName = "Info8")]
        public string Info8 { get; set; }
        /// <summary>
        /// Info9 property
        /// </summary>
        [XmlElement(ElementName = "Info9")]
        public string Info9 { get; set; }
        /// <summary>
        /// Info10 property
        /// </summary>
        [XmlElement(ElementName = "Info10")]
        public string Info10 { get; set; }
        /// <summary>
        /// Info11 property
        /// </summary>
        [XmlElement(ElementName = "Info11")]
        public string Info11 { get; set; }
        /// <summary>
        /// Info12 property
        /// </summary>
        [XmlElement(ElementName = "Info12")]
        public string Info12 { get; set; }
        /// <summary>
        /// Info13 property
        /// </summary>
        [XmlElement(ElementName = "Info13")]
        public string Info13 { get; set; }
        /// <summary>
        /// Info14 property
        /// </summary>
        [XmlElement(ElementName = "Info14")]
        public string Info14 { get; set; }
        /// <summary>
        /// Info15 property
        /// </summary>
        [XmlElement(ElementName = "Info15")]
        public string Info15 { get; set; }
        /// <summary>
        /// Info16 property
        /// </summary>
        [XmlElement(ElementName = "Info16")]
        public string Info16 { get; set; }
        /// <summary>
        /// Info17 property
        /// </summary>
        [XmlElement(ElementName = "Info17")]
        public string Info17 { get; set; }
        /// <summary>
        /// Info18 property
        /// </summary>
        [XmlElement(ElementName = "Info18")]
        public string Info18 { get; set; }
        /// <summary>
        /// Info19 property
        /// </summary>
        [XmlElement(ElementName = "Info19")]
        public string Info19 { get; set; }
        /// <summary>
        /// Info20 property
        /// </summary>
        [XmlElement(ElementName = "Info20")]
        public string Info20 { get; set; }


    }
}
