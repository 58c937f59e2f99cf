/*
 * Carries one event record as XML: an optional operator session plus a flat set of short-named
 * fields, most of them strings. Each string or nullable field has a ShouldSerialize method, which
 * XmlSerializer calls before writing that field, so a null value leaves its element out instead of
 * writing an empty one. The three plain int fields have no such method and are always written. On
 * reading, absent elements keep their defaults: null for strings and nullable fields, zero for
 * ints.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Deserialization expects the root element to be named exactly Event, in no namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Event", Namespace="", IsNullable=false)]
    public class EventDto {
        
        /// <summary>
        /// Session has no ShouldSerialize method; being a reference type on a non-nullable element,
        /// a null Session is simply not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Session")]
        public OperatorSessionDto Session { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("UUID")]
        public string UUID { get; set; }
    
        /// <summary>
        /// Returning false makes XmlSerializer skip the UUID element; the same rule, null means
        /// absent, repeats for every string field below.
        /// </summary>
        public bool ShouldSerializeUUID()
        {
            return UUID != null;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ENUM")]
        public string ENUM { get; set; }

        public bool ShouldSerializeENUM()
        {
            return ENUM != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("DB")]
        public string DB { get; set; }

        public bool ShouldSerializeDB()
        {
            return DB != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("DT")]
        public string DT { get; set; }

        public bool ShouldSerializeDT()
        {
            return DT != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("ETXT")]
        public string ETXT { get; set; }

        public bool ShouldSerializeETXT()
        {
            return ETXT != null;
        }

        /// <summary>
        /// The P1 to P4 groups repeat the same TXT, OBJ and ID triple four times; each member is
        /// checked on its own, so any one can be written without the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P1TXT")]
        public string P1TXT { get; set; }

        public bool ShouldSerializeP1TXT()
        {
            return P1TXT != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P1OBJ")]
        public string P1OBJ { get; set; }

        public bool ShouldSerializeP1OBJ()
        {
            return P1OBJ != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P1ID")]
        public string P1ID { get; set; }

        public bool ShouldSerializeP1ID()
        {
            return P1ID != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P2TXT")]
        public string P2TXT { get; set; }

        public bool ShouldSerializeP2TXT()
        {
            return P2TXT != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P2OBJ")]
        public string P2OBJ { get; set; }

        public bool ShouldSerializeP2OBJ()
        {
            return P2OBJ != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P2ID")]
        public string P2ID { get; set; }

        public bool ShouldSerializeP2ID()
        {
            return P2ID != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P3TXT")]
        public string P3TXT { get; set; }

        public bool ShouldSerializeP3TXT()
        {
            return P3TXT != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P3OBJ")]
        public string P3OBJ { get; set; }

        public bool ShouldSerializeP3OBJ()
        {
            return P3OBJ != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P3ID")]
        public string P3ID { get; set; }

        public bool ShouldSerializeP3ID()
        {
            return P3ID != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P4TXT")]
        public string P4TXT { get; set; }

        public bool ShouldSerializeP4TXT()
        {
            return P4TXT != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P4OBJ")]
        public string P4OBJ { get; set; }

        public bool ShouldSerializeP4OBJ()
        {
            return P4OBJ != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("P4ID")]
        public string P4ID { get; set; }

        public bool ShouldSerializeP4ID()
        {
            return P4ID != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("CL")]
        public string CL { get; set; }

        public bool ShouldSerializeCL()
        {
            return CL != null;
        }


        /// <summary>
        /// MessageViewID has no ShouldSerialize method, so it is written even when zero, and a
        /// response without it reads back as zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageViewID")]
        public int MessageViewID { get; set; }


        /// <summary>
        /// CLT follows the same always-written rule as MessageViewID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CLT")]
        public int CLT { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("REF")]
        public string REF { get; set; }

        public bool ShouldSerializeREF()
        {
            return REF != null;
        }

        /// <summary>
        /// TBA is nullable, so HasValue alone decides whether the element is written; leaving it
        /// unset omits it, which a non-nullable value could not express.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TBA")]
        public BooleanXmlSerializable? TBA { get; set; }

        public bool ShouldSerializeTBA()
        {
            return TBA.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("NTM")]
        public string NTM { get; set; }

        public bool ShouldSerializeNTM()
        {
            return NTM != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("GSI")]
        public string GSI { get; set; }

        public bool ShouldSerializeGSI()
        {
            return GSI != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("SITE")]
        public string SITE { get; set; }

        public bool ShouldSerializeSITE()
        {
            return SITE != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("GRAPHIC")]
        public string GRAPHIC { get; set; }

        public bool ShouldSerializeGRAPHIC()
        {
            return GRAPHIC != null;
        }

        [System.Xml.Serialization.XmlElementAttribute("VVIEW")]
        public string VVIEW { get; set; }

        public bool ShouldSerializeVVIEW()
        {
            return VVIEW != null;
        }

        /// <summary>
        /// SRC, like MessageViewID and CLT, is a plain int and is always serialized, zero included.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SRC")]
        public int SRC { get; set; }


        /// <summary>
        /// WLST uses the same nullable pattern as TBA.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WLST")]
        public BooleanXmlSerializable? WLST { get; set; }

        public bool ShouldSerializeWLST()
        {
            return WLST.HasValue;
        }

        [System.Xml.Serialization.XmlElementAttribute("UVIDEO")]
        public string UVIDEO { get; set; }

        public bool ShouldSerializeUVIDEO()
        {
            return UVIDEO != null;
        }

        /// <summary>
        /// Cluster is the only nullable int here: null omits the element, while 0 is still written
        /// as a value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Cluster")]
        public int? Cluster { get; set; }

        public bool ShouldSerializeCluster()
        {
            return Cluster.HasValue;
        }
    }
}
