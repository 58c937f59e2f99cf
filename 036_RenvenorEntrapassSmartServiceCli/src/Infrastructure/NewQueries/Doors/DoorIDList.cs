namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Class DoorIDList.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DoorIDList", IsNullable = false, Namespace = "")]
    public class DoorIDList
    {
        /// <summary>
        /// Gets or sets the door identifier.
        /// </summary>
        /// <value>The door identifier.</value>
        [XmlElement(ElementName = "DoorID")]
        public List<string> DoorID { get; set; }
    }
}
