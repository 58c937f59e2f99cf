/*
 * Maps one ControllerItem element of a service reply to properties. Id and Number are ints, so
 * non-numeric text in either element makes XmlSerializer fail the whole read. State is bound to
 * StateType. Everything else, including SameDoor, Passback and the module fields, stays as raw
 * text.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ControllerItem", IsNullable = true, Namespace = "")]
    public class ControllerItemDto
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

        [XmlElement(ElementName = "Number")]
        public int Number
        {
            get;
            set;
        }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName
        {
            get;
            set;
        }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName
        {
            get;
            set;
        }

        [XmlElement(ElementName = "SerialNumber")]
        public string SerialNumber
        {
            get;
            set;
        }

        [XmlElement(ElementName = "SameDoor")]
        public string SameDoor
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Passback")]
        public string Passback
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleInput")]
        public string ModuleInput
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleOutput")]
        public string ModuleOutput
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ModuleRelay")]
        public string ModuleRelay
        {
            get;
            set;
        }

        /// <summary>
        /// The element name SIACode differs in case from the property name, so the attribute is
        /// what keeps the two bound; changing the attribute string breaks the mapping.
        /// </summary>
        [XmlElement(ElementName = "SIACode")]
        public string SiaCode
        {
            get;
            set;
        }
    }
}
