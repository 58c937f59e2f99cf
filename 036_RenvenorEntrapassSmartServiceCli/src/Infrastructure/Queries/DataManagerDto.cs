/*
 * Declares the DataManager root element with no properties, so it serializes to an empty element.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Xml.Serialization;
    using Business.Models; 

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "DataManager", IsNullable = false, Namespace = "")]
    public class DataManagerDto
    {
    }
}
