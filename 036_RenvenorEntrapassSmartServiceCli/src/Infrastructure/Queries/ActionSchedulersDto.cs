/*
 * Wraps a list of ActionSchedulerDto under an ActionSchedulers root; the XmlElement name makes
 * each item a repeated ActionScheduler child directly inside the root, with no extra list element.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "ActionSchedulers", Namespace = "",
        IsNullable = false)]
    public class ActionSchedulersDto
    {
        [System.Xml.Serialization.XmlElementAttribute("ActionScheduler")]
        public List<ActionSchedulerDto> ActionSchedulers { get; set; }
    }
}
