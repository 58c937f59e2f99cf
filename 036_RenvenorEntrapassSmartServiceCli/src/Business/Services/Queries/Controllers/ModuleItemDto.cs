/*
 * Maps one ModuleItem element of a reply to properties, under a root that does not allow xsi:nil,
 * unlike ControllerItem. Id is an int and State uses StateType. The serial number, class, type,
 * associated door id, reader template id and both terminal usages are kept as strings, so the
 * id-like fields need parsing before numeric use.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ModuleItem", IsNullable = false)]
    public class ModuleItemDto
    {
        [XmlElement(ElementName = "ID")]
        public int Id
        {
            get;
            set;
        }

        [XmlElement(ElementName = "State")]
        public StateType State
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleSerialNumber")]
        public string ModuleSerialNumber
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleClass")]
        public string ModuleClass
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleType")]
        public string ModuleType
        {
            get;
            set;
        }

        /// <summary>
        /// Despite the Id suffix, this is a string, so an empty or non-numeric element is read
        /// without error.
        /// </summary>
        [XmlElement(ElementName = "ModuleAssociatedDoorId")]
        public string ModuleAssociatedDoorId
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleReaderTemplateId")]
        public string ModuleReaderTemplateId
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleTerminal1Usage")]
        public string ModuleTerminal1Usage
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleTerminal2Usage")]
        public string ModuleTerminal2Usage
        {
            get;
            set;
        }
    }
}
