/*
 * XML shapes for asynchronous command info: one AsyncCommandInfo element with an ActionField
 * string and ActionValue integer, and an AsyncCommandInfos root that holds them as repeated child
 * elements with no wrapper element.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap
{
    [XmlRoot(ElementName = "AsyncCommandInfo", IsNullable = false)]
    public class AsyncCommandInfoDto
    {
        [XmlElement(ElementName = "ActionField")]
        public string ActionField { get; set; }

        [XmlElement(ElementName = "ActionValue")]
        public int ActionValue { get; set; }
    }
    
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "AsyncCommandInfos", IsNullable = false)]
    public class AsyncCommandInfoListDto
    {
        [XmlElement("AsyncCommandInfo")]
        public AsyncCommandInfoDto[] Items { get; set; }
    }
}
