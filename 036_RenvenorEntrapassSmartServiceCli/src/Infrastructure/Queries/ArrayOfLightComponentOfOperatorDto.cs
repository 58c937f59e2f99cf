/*
 * XML shapes for the operator list read by GetOperatorsCommandQuery: the
 * ArrayOfLightComponentOfOperator root wraps repeated LightComponentOfOperator elements, and each
 * element carries the fields it inherits from LightComponentDto.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "ArrayOfLightComponentOfOperator", IsNullable = false, Namespace = "")]
    public class ArrayOfLightComponentOfOperatorDto : ArrayOfLightComponentDto
    {
        [XmlElement(ElementName = "LightComponentOfOperator")]
        public LightComponentOfOperatorDto[] Items { get; set; }
    }

    /// <summary>
    /// Adds no members; it gives each element its own root name.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "LightComponentOfOperator", IsNullable = false, Namespace = "")]
    public class LightComponentOfOperatorDto : LightComponentDto
    {   
    }
}
